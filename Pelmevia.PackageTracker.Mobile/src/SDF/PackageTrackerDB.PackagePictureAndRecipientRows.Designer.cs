#pragma warning disable 1591

namespace Pelmevia.PackageTracker.Mobile.SDF {
    
    
    public partial class PackageTrackerDB : global::System.Data.DataSet {
        
    
        #region package
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class packageRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext7Null() {
                return this.IsNull(this.tablepackage.usrdeftext7Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext7Null() {
                this[this.tablepackage.usrdeftext7Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext8Null() {
                return this.IsNull(this.tablepackage.usrdeftext8Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext8Null() {
                this[this.tablepackage.usrdeftext8Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext9Null() {
                return this.IsNull(this.tablepackage.usrdeftext9Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext9Null() {
                this[this.tablepackage.usrdeftext9Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext10Null() {
                return this.IsNull(this.tablepackage.usrdeftext10Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext10Null() {
                this[this.tablepackage.usrdeftext10Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Issite_idNull() {
                return this.IsNull(this.tablepackage.site_idColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setsite_idNull() {
                this[this.tablepackage.site_idColumn] = global::System.Convert.DBNull;
            }
        }
        #endregion
        #region package_picture
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class package_pictureRow : global::System.Data.DataRow {

            private package_pictureDataTable tablepackage_picture;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal package_pictureRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablepackage_picture = ((package_pictureDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int picture_id {
                get {
                    return ((int)(this[this.tablepackage_picture.picture_idColumn]));
                }
                set {
                    this[this.tablepackage_picture.picture_idColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] picture {
                get {
                    try {
                        return ((byte[])(this[this.tablepackage_picture.pictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'picture\' in table \'package_picture\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage_picture.pictureColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int package_id {
                get {
                    return ((int)(this[this.tablepackage_picture.package_idColumn]));
                }
                set {
                    this[this.tablepackage_picture.package_idColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int picture_position {
                get {
                    return ((int)(this[this.tablepackage_picture.picture_positionColumn]));
                }
                set {
                    this[this.tablepackage_picture.picture_positionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string filename {
                get {
                    try {
                        return ((string)(this[this.tablepackage_picture.filenameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'filename\' in table \'package_picture\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage_picture.filenameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short record_status {
                get {
                    return ((short)(this[this.tablepackage_picture.record_statusColumn]));
                }
                set {
                    this[this.tablepackage_picture.record_statusColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int company_id {
                get {
                    return ((int)(this[this.tablepackage_picture.company_idColumn]));
                }
                set {
                    this[this.tablepackage_picture.company_idColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid row_id {
                get {
                    return ((global::System.Guid)(this[this.tablepackage_picture.row_idColumn]));
                }
                set {
                    this[this.tablepackage_picture.row_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspictureNull() {
                    return this.IsNull(this.tablepackage_picture.pictureColumn);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpictureNull() {
                this[this.tablepackage_picture.pictureColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsfilenameNull() {
                    return this.IsNull(this.tablepackage_picture.filenameColumn);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetfilenameNull() {
                this[this.tablepackage_picture.filenameColumn] = global::System.Convert.DBNull;
            }
        }
        #endregion
        #region recipient
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class recipientRow : global::System.Data.DataRow {

            private recipientDataTable tablerecipient;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal recipientRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablerecipient = ((recipientDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int recipient_id {
                get {
                    return ((int)(this[this.tablerecipient.recipient_idColumn]));
                }
                set {
                    this[this.tablerecipient.recipient_idColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string first_name {
                get {
                    return ((string)(this[this.tablerecipient.first_nameColumn]));
                }
                set {
                    this[this.tablerecipient.first_nameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string last_name {
                get {
                    return ((string)(this[this.tablerecipient.last_nameColumn]));
                }
                set {
                    this[this.tablerecipient.last_nameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string email {
                get {
                    try {
                        return ((string)(this[this.tablerecipient.emailColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'email\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.emailColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string department {
                get {
                    try {
                        return ((string)(this[this.tablerecipient.departmentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'department\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.departmentColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string title {
                get {
                    try {
                        return ((string)(this[this.tablerecipient.titleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'title\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.titleColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string manager {
                get {
                    try {
                        return ((string)(this[this.tablerecipient.managerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'manager\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.managerColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int site_id {
                get {
                    try {
                        return ((int)(this[this.tablerecipient.site_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'site_id\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.site_idColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int location_id {
                get {
                    try {
                        return ((int)(this[this.tablerecipient.location_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'location_id\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.location_idColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usrdefdate1 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablerecipient.usrdefdate1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate1\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdefdate1Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usrdefdate2 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablerecipient.usrdefdate2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate2\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdefdate2Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usrdefdate3 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablerecipient.usrdefdate3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate3\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdefdate3Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usrdefdate4 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablerecipient.usrdefdate4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate4\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdefdate4Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usrdefdate5 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablerecipient.usrdefdate5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate5\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdefdate5Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal usrdefnumber1 {
                get {
                    try {
                        return ((decimal)(this[this.tablerecipient.usrdefnumber1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber1\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdefnumber1Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal usrdefnumber2 {
                get {
                    try {
                        return ((decimal)(this[this.tablerecipient.usrdefnumber2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber2\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdefnumber2Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal usrdefnumber3 {
                get {
                    try {
                        return ((decimal)(this[this.tablerecipient.usrdefnumber3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber3\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdefnumber3Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal usrdefnumber4 {
                get {
                    try {
                        return ((decimal)(this[this.tablerecipient.usrdefnumber4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber4\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdefnumber4Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal usrdefnumber5 {
                get {
                    try {
                        return ((decimal)(this[this.tablerecipient.usrdefnumber5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber5\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdefnumber5Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext1 {
                get {
                    try {
                        return ((string)(this[this.tablerecipient.usrdeftext1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext1\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdeftext1Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext2 {
                get {
                    try {
                        return ((string)(this[this.tablerecipient.usrdeftext2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext2\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdeftext2Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext3 {
                get {
                    try {
                        return ((string)(this[this.tablerecipient.usrdeftext3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext3\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdeftext3Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext4 {
                get {
                    try {
                        return ((string)(this[this.tablerecipient.usrdeftext4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext4\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdeftext4Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext5 {
                get {
                    try {
                        return ((string)(this[this.tablerecipient.usrdeftext5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext5\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdeftext5Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext6 {
                get {
                    try {
                        return ((string)(this[this.tablerecipient.usrdeftext6Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext6\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdeftext6Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext7 {
                get {
                    try {
                        return ((string)(this[this.tablerecipient.usrdeftext7Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext7\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdeftext7Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext8 {
                get {
                    try {
                        return ((string)(this[this.tablerecipient.usrdeftext8Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext8\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdeftext8Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext9 {
                get {
                    try {
                        return ((string)(this[this.tablerecipient.usrdeftext9Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext9\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdeftext9Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext10 {
                get {
                    try {
                        return ((string)(this[this.tablerecipient.usrdeftext10Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext10\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.usrdeftext10Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime updated_date {
                get {
                    return ((global::System.DateTime)(this[this.tablerecipient.updated_dateColumn]));
                }
                set {
                    this[this.tablerecipient.updated_dateColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short record_status {
                get {
                    return ((short)(this[this.tablerecipient.record_statusColumn]));
                }
                set {
                    this[this.tablerecipient.record_statusColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int updated_id {
                get {
                    try {
                        return ((int)(this[this.tablerecipient.updated_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'updated_id\' in table \'recipient\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablerecipient.updated_idColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int company_id {
                get {
                    return ((int)(this[this.tablerecipient.company_idColumn]));
                }
                set {
                    this[this.tablerecipient.company_idColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid row_id {
                get {
                    return ((global::System.Guid)(this[this.tablerecipient.row_idColumn]));
                }
                set {
                    this[this.tablerecipient.row_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsemailNull() {
                    return this.IsNull(this.tablerecipient.emailColumn);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetemailNull() {
                this[this.tablerecipient.emailColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdepartmentNull() {
                    return this.IsNull(this.tablerecipient.departmentColumn);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdepartmentNull() {
                this[this.tablerecipient.departmentColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstitleNull() {
                    return this.IsNull(this.tablerecipient.titleColumn);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettitleNull() {
                this[this.tablerecipient.titleColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsmanagerNull() {
                    return this.IsNull(this.tablerecipient.managerColumn);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetmanagerNull() {
                this[this.tablerecipient.managerColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Issite_idNull() {
                    return this.IsNull(this.tablerecipient.site_idColumn);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setsite_idNull() {
                this[this.tablerecipient.site_idColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Islocation_idNull() {
                    return this.IsNull(this.tablerecipient.location_idColumn);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setlocation_idNull() {
                this[this.tablerecipient.location_idColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefdate1Null() {
                    return this.IsNull(this.tablerecipient.usrdefdate1Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefdate1Null() {
                this[this.tablerecipient.usrdefdate1Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefdate2Null() {
                    return this.IsNull(this.tablerecipient.usrdefdate2Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefdate2Null() {
                this[this.tablerecipient.usrdefdate2Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefdate3Null() {
                    return this.IsNull(this.tablerecipient.usrdefdate3Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefdate3Null() {
                this[this.tablerecipient.usrdefdate3Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefdate4Null() {
                    return this.IsNull(this.tablerecipient.usrdefdate4Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefdate4Null() {
                this[this.tablerecipient.usrdefdate4Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefdate5Null() {
                    return this.IsNull(this.tablerecipient.usrdefdate5Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefdate5Null() {
                this[this.tablerecipient.usrdefdate5Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefnumber1Null() {
                    return this.IsNull(this.tablerecipient.usrdefnumber1Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefnumber1Null() {
                this[this.tablerecipient.usrdefnumber1Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefnumber2Null() {
                    return this.IsNull(this.tablerecipient.usrdefnumber2Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefnumber2Null() {
                this[this.tablerecipient.usrdefnumber2Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefnumber3Null() {
                    return this.IsNull(this.tablerecipient.usrdefnumber3Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefnumber3Null() {
                this[this.tablerecipient.usrdefnumber3Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefnumber4Null() {
                    return this.IsNull(this.tablerecipient.usrdefnumber4Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefnumber4Null() {
                this[this.tablerecipient.usrdefnumber4Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefnumber5Null() {
                    return this.IsNull(this.tablerecipient.usrdefnumber5Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefnumber5Null() {
                this[this.tablerecipient.usrdefnumber5Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext1Null() {
                    return this.IsNull(this.tablerecipient.usrdeftext1Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext1Null() {
                this[this.tablerecipient.usrdeftext1Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext2Null() {
                    return this.IsNull(this.tablerecipient.usrdeftext2Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext2Null() {
                this[this.tablerecipient.usrdeftext2Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext3Null() {
                    return this.IsNull(this.tablerecipient.usrdeftext3Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext3Null() {
                this[this.tablerecipient.usrdeftext3Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext4Null() {
                    return this.IsNull(this.tablerecipient.usrdeftext4Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext4Null() {
                this[this.tablerecipient.usrdeftext4Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext5Null() {
                    return this.IsNull(this.tablerecipient.usrdeftext5Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext5Null() {
                this[this.tablerecipient.usrdeftext5Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext6Null() {
                    return this.IsNull(this.tablerecipient.usrdeftext6Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext6Null() {
                this[this.tablerecipient.usrdeftext6Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext7Null() {
                    return this.IsNull(this.tablerecipient.usrdeftext7Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext7Null() {
                this[this.tablerecipient.usrdeftext7Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext8Null() {
                    return this.IsNull(this.tablerecipient.usrdeftext8Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext8Null() {
                this[this.tablerecipient.usrdeftext8Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext9Null() {
                    return this.IsNull(this.tablerecipient.usrdeftext9Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext9Null() {
                this[this.tablerecipient.usrdeftext9Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext10Null() {
                    return this.IsNull(this.tablerecipient.usrdeftext10Column);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext10Null() {
                this[this.tablerecipient.usrdeftext10Column] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isupdated_idNull() {
                    return this.IsNull(this.tablerecipient.updated_idColumn);
                }
                    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setupdated_idNull() {
                this[this.tablerecipient.updated_idColumn] = global::System.Convert.DBNull;
            }
        }
        #endregion
        #region signature
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class signatureRow : global::System.Data.DataRow {

            private signatureDataTable tablesignature;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal signatureRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablesignature = ((signatureDataTable)(this.Table));
            }
        }
        #endregion
    }
}

#pragma warning restore 1591
