namespace Pelmevia.PackageTracker.Mobile.SDF {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PackageTrackerDB : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class transactionsRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int print_label_no {
                get {
                    try {
                        return ((int)(this[this.tabletransactions.print_label_noColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'print_label_no\' in table \'transactions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletransactions.print_label_noColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string record_source {
                get {
                    try {
                        return ((string)(this[this.tabletransactions.record_sourceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'record_source\' in table \'transactions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletransactions.record_sourceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int site_id {
                get {
                    try {
                        return ((int)(this[this.tabletransactions.site_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'site_id\' in table \'transactions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletransactions.site_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int location_id {
                get {
                    try {
                        return ((int)(this[this.tabletransactions.location_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'location_id\' in table \'transactions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletransactions.location_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short record_status {
                get {
                    return ((short)(this[this.tabletransactions.record_statusColumn]));
                }
                set {
                    this[this.tabletransactions.record_statusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int company_id {
                get {
                    return ((int)(this[this.tabletransactions.company_idColumn]));
                }
                set {
                    this[this.tabletransactions.company_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid row_id {
                get {
                    return ((global::System.Guid)(this[this.tabletransactions.row_idColumn]));
                }
                set {
                    this[this.tabletransactions.row_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int recipient_id {
                get {
                    try {
                        return ((int)(this[this.tabletransactions.recipient_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'recipient_id\' in table \'transactions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletransactions.recipient_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isroute_idNull() {
                return this.IsNull(this.tabletransactions.route_idColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setroute_idNull() {
                this[this.tabletransactions.route_idColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isuser_idNull() {
                return this.IsNull(this.tabletransactions.user_idColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setuser_idNull() {
                this[this.tabletransactions.user_idColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isentry_dateNull() {
                return this.IsNull(this.tabletransactions.entry_dateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setentry_dateNull() {
                this[this.tabletransactions.entry_dateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istrans_dateNull() {
                return this.IsNull(this.tabletransactions.trans_dateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settrans_dateNull() {
                this[this.tabletransactions.trans_dateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdate_acquiredNull() {
                return this.IsNull(this.tabletransactions.date_acquiredColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdate_acquiredNull() {
                this[this.tabletransactions.date_acquiredColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isprint_label_noNull() {
                return this.IsNull(this.tabletransactions.print_label_noColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setprint_label_noNull() {
                this[this.tabletransactions.print_label_noColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isrecord_sourceNull() {
                return this.IsNull(this.tabletransactions.record_sourceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setrecord_sourceNull() {
                this[this.tabletransactions.record_sourceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Issite_idNull() {
                return this.IsNull(this.tabletransactions.site_idColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setsite_idNull() {
                this[this.tabletransactions.site_idColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Islocation_idNull() {
                return this.IsNull(this.tabletransactions.location_idColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setlocation_idNull() {
                this[this.tabletransactions.location_idColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isrecipient_idNull() {
                return this.IsNull(this.tabletransactions.recipient_idColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setrecipient_idNull() {
                this[this.tabletransactions.recipient_idColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class packageRow : global::System.Data.DataRow {
            
            private packageDataTable tablepackage;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal packageRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablepackage = ((packageDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int package_id {
                get {
                    return ((int)(this[this.tablepackage.package_idColumn]));
                }
                set {
                    this[this.tablepackage.package_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string track_number {
                get {
                    return ((string)(this[this.tablepackage.track_numberColumn]));
                }
                set {
                    this[this.tablepackage.track_numberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string description {
                get {
                    try {
                        return ((string)(this[this.tablepackage.descriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'description\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.descriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int carrier_id {
                get {
                    try {
                        return ((int)(this[this.tablepackage.carrier_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'carrier_id\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.carrier_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int location_id {
                get {
                    try {
                        return ((int)(this[this.tablepackage.location_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'location_id\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.location_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int route_id {
                get {
                    try {
                        return ((int)(this[this.tablepackage.route_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'route_id\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.route_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int recipient_id {
                get {
                    try {
                        return ((int)(this[this.tablepackage.recipient_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'recipient_id\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.recipient_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int processor_id {
                get {
                    return ((int)(this[this.tablepackage.processor_idColumn]));
                }
                set {
                    this[this.tablepackage.processor_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string sender {
                get {
                    try {
                        return ((string)(this[this.tablepackage.senderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'sender\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.senderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool emailed {
                get {
                    try {
                        return ((bool)(this[this.tablepackage.emailedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'emailed\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.emailedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int package_status_id {
                get {
                    return ((int)(this[this.tablepackage.package_status_idColumn]));
                }
                set {
                    this[this.tablepackage.package_status_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime date_updated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablepackage.date_updatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'date_updated\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.date_updatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usrdefdate1 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablepackage.usrdefdate1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate1\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdefdate1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usrdefdate2 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablepackage.usrdefdate2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate2\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdefdate2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usrdefdate3 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablepackage.usrdefdate3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate3\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdefdate3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usrdefdate4 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablepackage.usrdefdate4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate4\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdefdate4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usrdefdate5 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablepackage.usrdefdate5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate5\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdefdate5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal usrdefnumber1 {
                get {
                    try {
                        return ((decimal)(this[this.tablepackage.usrdefnumber1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber1\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdefnumber1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal usrdefnumber2 {
                get {
                    try {
                        return ((decimal)(this[this.tablepackage.usrdefnumber2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber2\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdefnumber2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal usrdefnumber3 {
                get {
                    try {
                        return ((decimal)(this[this.tablepackage.usrdefnumber3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber3\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdefnumber3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal usrdefnumber4 {
                get {
                    try {
                        return ((decimal)(this[this.tablepackage.usrdefnumber4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber4\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdefnumber4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal usrdefnumber5 {
                get {
                    try {
                        return ((decimal)(this[this.tablepackage.usrdefnumber5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber5\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdefnumber5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext1 {
                get {
                    try {
                        return ((string)(this[this.tablepackage.usrdeftext1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext1\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdeftext1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext2 {
                get {
                    try {
                        return ((string)(this[this.tablepackage.usrdeftext2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext2\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdeftext2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext3 {
                get {
                    try {
                        return ((string)(this[this.tablepackage.usrdeftext3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext3\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdeftext3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext4 {
                get {
                    try {
                        return ((string)(this[this.tablepackage.usrdeftext4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext4\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdeftext4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext5 {
                get {
                    try {
                        return ((string)(this[this.tablepackage.usrdeftext5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext5\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdeftext5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext6 {
                get {
                    try {
                        return ((string)(this[this.tablepackage.usrdeftext6Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext6\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdeftext6Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext7 {
                get {
                    try {
                        return ((string)(this[this.tablepackage.usrdeftext7Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext7\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdeftext7Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext8 {
                get {
                    try {
                        return ((string)(this[this.tablepackage.usrdeftext8Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext8\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdeftext8Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext9 {
                get {
                    try {
                        return ((string)(this[this.tablepackage.usrdeftext9Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext9\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdeftext9Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext10 {
                get {
                    try {
                        return ((string)(this[this.tablepackage.usrdeftext10Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext10\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.usrdeftext10Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int site_id {
                get {
                    try {
                        return ((int)(this[this.tablepackage.site_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'site_id\' in table \'package\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepackage.site_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short record_status {
                get {
                    return ((short)(this[this.tablepackage.record_statusColumn]));
                }
                set {
                    this[this.tablepackage.record_statusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int company_id {
                get {
                    return ((int)(this[this.tablepackage.company_idColumn]));
                }
                set {
                    this[this.tablepackage.company_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid row_id {
                get {
                    return ((global::System.Guid)(this[this.tablepackage.row_idColumn]));
                }
                set {
                    this[this.tablepackage.row_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdescriptionNull() {
                return this.IsNull(this.tablepackage.descriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdescriptionNull() {
                this[this.tablepackage.descriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscarrier_idNull() {
                return this.IsNull(this.tablepackage.carrier_idColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcarrier_idNull() {
                this[this.tablepackage.carrier_idColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Islocation_idNull() {
                return this.IsNull(this.tablepackage.location_idColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setlocation_idNull() {
                this[this.tablepackage.location_idColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isroute_idNull() {
                return this.IsNull(this.tablepackage.route_idColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setroute_idNull() {
                this[this.tablepackage.route_idColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isrecipient_idNull() {
                return this.IsNull(this.tablepackage.recipient_idColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setrecipient_idNull() {
                this[this.tablepackage.recipient_idColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IssenderNull() {
                return this.IsNull(this.tablepackage.senderColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetsenderNull() {
                this[this.tablepackage.senderColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsemailedNull() {
                return this.IsNull(this.tablepackage.emailedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetemailedNull() {
                this[this.tablepackage.emailedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdate_updatedNull() {
                return this.IsNull(this.tablepackage.date_updatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdate_updatedNull() {
                this[this.tablepackage.date_updatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefdate1Null() {
                return this.IsNull(this.tablepackage.usrdefdate1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefdate1Null() {
                this[this.tablepackage.usrdefdate1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefdate2Null() {
                return this.IsNull(this.tablepackage.usrdefdate2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefdate2Null() {
                this[this.tablepackage.usrdefdate2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefdate3Null() {
                return this.IsNull(this.tablepackage.usrdefdate3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefdate3Null() {
                this[this.tablepackage.usrdefdate3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefdate4Null() {
                return this.IsNull(this.tablepackage.usrdefdate4Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefdate4Null() {
                this[this.tablepackage.usrdefdate4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefdate5Null() {
                return this.IsNull(this.tablepackage.usrdefdate5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefdate5Null() {
                this[this.tablepackage.usrdefdate5Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefnumber1Null() {
                return this.IsNull(this.tablepackage.usrdefnumber1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefnumber1Null() {
                this[this.tablepackage.usrdefnumber1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefnumber2Null() {
                return this.IsNull(this.tablepackage.usrdefnumber2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefnumber2Null() {
                this[this.tablepackage.usrdefnumber2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefnumber3Null() {
                return this.IsNull(this.tablepackage.usrdefnumber3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefnumber3Null() {
                this[this.tablepackage.usrdefnumber3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefnumber4Null() {
                return this.IsNull(this.tablepackage.usrdefnumber4Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefnumber4Null() {
                this[this.tablepackage.usrdefnumber4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefnumber5Null() {
                return this.IsNull(this.tablepackage.usrdefnumber5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefnumber5Null() {
                this[this.tablepackage.usrdefnumber5Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext1Null() {
                return this.IsNull(this.tablepackage.usrdeftext1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext1Null() {
                this[this.tablepackage.usrdeftext1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext2Null() {
                return this.IsNull(this.tablepackage.usrdeftext2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext2Null() {
                this[this.tablepackage.usrdeftext2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext3Null() {
                return this.IsNull(this.tablepackage.usrdeftext3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext3Null() {
                this[this.tablepackage.usrdeftext3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext4Null() {
                return this.IsNull(this.tablepackage.usrdeftext4Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext4Null() {
                this[this.tablepackage.usrdeftext4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext5Null() {
                return this.IsNull(this.tablepackage.usrdeftext5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext5Null() {
                this[this.tablepackage.usrdeftext5Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext6Null() {
                return this.IsNull(this.tablepackage.usrdeftext6Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext6Null() {
                this[this.tablepackage.usrdeftext6Column] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
