namespace Pelmevia.PackageTracker.Mobile.SDF {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PackageTrackerDB : System.Data.DataSet {

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class locationRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usrdefdate3 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablelocation.usrdefdate3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate3\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdefdate3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usrdefdate4 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablelocation.usrdefdate4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate4\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdefdate4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usrdefdate5 {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablelocation.usrdefdate5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate5\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdefdate5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal usrdefnumber1 {
                get {
                    try {
                        return ((decimal)(this[this.tablelocation.usrdefnumber1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber1\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdefnumber1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal usrdefnumber2 {
                get {
                    try {
                        return ((decimal)(this[this.tablelocation.usrdefnumber2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber2\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdefnumber2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal usrdefnumber3 {
                get {
                    try {
                        return ((decimal)(this[this.tablelocation.usrdefnumber3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber3\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdefnumber3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal usrdefnumber4 {
                get {
                    try {
                        return ((decimal)(this[this.tablelocation.usrdefnumber4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber4\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdefnumber4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal usrdefnumber5 {
                get {
                    try {
                        return ((decimal)(this[this.tablelocation.usrdefnumber5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber5\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdefnumber5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext1 {
                get {
                    try {
                        return ((string)(this[this.tablelocation.usrdeftext1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext1\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdeftext1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext2 {
                get {
                    try {
                        return ((string)(this[this.tablelocation.usrdeftext2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext2\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdeftext2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext3 {
                get {
                    try {
                        return ((string)(this[this.tablelocation.usrdeftext3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext3\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdeftext3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext4 {
                get {
                    try {
                        return ((string)(this[this.tablelocation.usrdeftext4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext4\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdeftext4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext5 {
                get {
                    try {
                        return ((string)(this[this.tablelocation.usrdeftext5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext5\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdeftext5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext6 {
                get {
                    try {
                        return ((string)(this[this.tablelocation.usrdeftext6Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext6\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdeftext6Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext7 {
                get {
                    try {
                        return ((string)(this[this.tablelocation.usrdeftext7Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext7\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdeftext7Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext8 {
                get {
                    try {
                        return ((string)(this[this.tablelocation.usrdeftext8Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext8\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdeftext8Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext9 {
                get {
                    try {
                        return ((string)(this[this.tablelocation.usrdeftext9Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext9\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdeftext9Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string usrdeftext10 {
                get {
                    try {
                        return ((string)(this[this.tablelocation.usrdeftext10Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext10\' in table \'location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablelocation.usrdeftext10Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short record_status {
                get {
                    return ((short)(this[this.tablelocation.record_statusColumn]));
                }
                set {
                    this[this.tablelocation.record_statusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int company_id {
                get {
                    return ((int)(this[this.tablelocation.company_idColumn]));
                }
                set {
                    this[this.tablelocation.company_idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdefault_locationNull() {
                return this.IsNull(this.tablelocation.default_locationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdefault_locationNull() {
                this[this.tablelocation.default_locationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefdate1Null() {
                return this.IsNull(this.tablelocation.usrdefdate1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefdate1Null() {
                this[this.tablelocation.usrdefdate1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefdate2Null() {
                return this.IsNull(this.tablelocation.usrdefdate2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefdate2Null() {
                this[this.tablelocation.usrdefdate2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefdate3Null() {
                return this.IsNull(this.tablelocation.usrdefdate3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefdate3Null() {
                this[this.tablelocation.usrdefdate3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefdate4Null() {
                return this.IsNull(this.tablelocation.usrdefdate4Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefdate4Null() {
                this[this.tablelocation.usrdefdate4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefdate5Null() {
                return this.IsNull(this.tablelocation.usrdefdate5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefdate5Null() {
                this[this.tablelocation.usrdefdate5Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefnumber1Null() {
                return this.IsNull(this.tablelocation.usrdefnumber1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefnumber1Null() {
                this[this.tablelocation.usrdefnumber1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefnumber2Null() {
                return this.IsNull(this.tablelocation.usrdefnumber2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefnumber2Null() {
                this[this.tablelocation.usrdefnumber2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefnumber3Null() {
                return this.IsNull(this.tablelocation.usrdefnumber3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefnumber3Null() {
                this[this.tablelocation.usrdefnumber3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefnumber4Null() {
                return this.IsNull(this.tablelocation.usrdefnumber4Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefnumber4Null() {
                this[this.tablelocation.usrdefnumber4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdefnumber5Null() {
                return this.IsNull(this.tablelocation.usrdefnumber5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdefnumber5Null() {
                this[this.tablelocation.usrdefnumber5Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext1Null() {
                return this.IsNull(this.tablelocation.usrdeftext1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext1Null() {
                this[this.tablelocation.usrdeftext1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext2Null() {
                return this.IsNull(this.tablelocation.usrdeftext2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext2Null() {
                this[this.tablelocation.usrdeftext2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext3Null() {
                return this.IsNull(this.tablelocation.usrdeftext3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext3Null() {
                this[this.tablelocation.usrdeftext3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext4Null() {
                return this.IsNull(this.tablelocation.usrdeftext4Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext4Null() {
                this[this.tablelocation.usrdeftext4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext5Null() {
                return this.IsNull(this.tablelocation.usrdeftext5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext5Null() {
                this[this.tablelocation.usrdeftext5Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext6Null() {
                return this.IsNull(this.tablelocation.usrdeftext6Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext6Null() {
                this[this.tablelocation.usrdeftext6Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext7Null() {
                return this.IsNull(this.tablelocation.usrdeftext7Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext7Null() {
                this[this.tablelocation.usrdeftext7Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext8Null() {
                return this.IsNull(this.tablelocation.usrdeftext8Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext8Null() {
                this[this.tablelocation.usrdeftext8Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext9Null() {
                return this.IsNull(this.tablelocation.usrdeftext9Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext9Null() {
                this[this.tablelocation.usrdeftext9Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isusrdeftext10Null() {
                return this.IsNull(this.tablelocation.usrdeftext10Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setusrdeftext10Null() {
                this[this.tablelocation.usrdeftext10Column] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class notesRowChangeEvent : global::System.EventArgs {
            
            private notesRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public notesRowChangeEvent(notesRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public notesRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class transactionsRowChangeEvent : global::System.EventArgs {
            
            private transactionsRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transactionsRowChangeEvent(transactionsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transactionsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class packageRowChangeEvent : global::System.EventArgs {
            
            private packageRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public packageRowChangeEvent(packageRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public packageRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class package_pictureRowChangeEvent : global::System.EventArgs {
            
            private package_pictureRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public package_pictureRowChangeEvent(package_pictureRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public package_pictureRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class recipientRowChangeEvent : global::System.EventArgs {
            
            private recipientRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public recipientRowChangeEvent(recipientRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public recipientRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class signatureRowChangeEvent : global::System.EventArgs {
            
            private signatureRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public signatureRowChangeEvent(signatureRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public signatureRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class transaction_to_noteRowChangeEvent : global::System.EventArgs {
            
            private transaction_to_noteRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transaction_to_noteRowChangeEvent(transaction_to_noteRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transaction_to_noteRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class transaction_to_signatureRowChangeEvent : global::System.EventArgs {
            
            private transaction_to_signatureRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transaction_to_signatureRowChangeEvent(transaction_to_signatureRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transaction_to_signatureRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class routeRowChangeEvent : global::System.EventArgs {
            
            private routeRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public routeRowChangeEvent(routeRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public routeRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class sitesRowChangeEvent : global::System.EventArgs {
            
            private sitesRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sitesRowChangeEvent(sitesRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sitesRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class locationRowChangeEvent : global::System.EventArgs {
            
            private locationRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public locationRowChangeEvent(locationRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public locationRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        private class ActivationDataTable {
            public ActivationDataTable() {
            }
        }
        
        public delegate void locationRowChangeEventHandler(object sender, locationRowChangeEvent e);
        
        public delegate void notesRowChangeEventHandler(object sender, notesRowChangeEvent e);
        
        public delegate void packageRowChangeEventHandler(object sender, packageRowChangeEvent e);
        
        public delegate void package_pictureRowChangeEventHandler(object sender, package_pictureRowChangeEvent e);
        
        public delegate void recipientRowChangeEventHandler(object sender, recipientRowChangeEvent e);
        
        public delegate void routeRowChangeEventHandler(object sender, routeRowChangeEvent e);
        
        public delegate void signatureRowChangeEventHandler(object sender, signatureRowChangeEvent e);
        
        public delegate void sitesRowChangeEventHandler(object sender, sitesRowChangeEvent e);
        
        public delegate void transaction_to_noteRowChangeEventHandler(object sender, transaction_to_noteRowChangeEvent e);
        
        public delegate void transaction_to_signatureRowChangeEventHandler(object sender, transaction_to_signatureRowChangeEvent e);
        
        public delegate void transactionsRowChangeEventHandler(object sender, transactionsRowChangeEvent e);
    }
}

#pragma warning restore 1591
