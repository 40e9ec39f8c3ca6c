/*
 * Wraps raw DataRow storage for the signature, transaction_to_note, transaction_to_signature,
 * route, sites and location tables in typed row classes nested inside the partial PackageTrackerDB
 * dataset. Each property reads or writes one column through the DataRow indexer. It finds that
 * column through the row's typed-table reference and casts the boxed value to the CLR type the
 * property declares. Some getters catch the InvalidCastException that a DBNull cell causes and
 * rethrow it as a StrongTypingException naming the column and table; the rest let the
 * InvalidCastException escape. For the guarded columns, paired Is...Null and Set...Null methods
 * test for and store DBNull, so callers check the Is...Null method before reading such a column.
 */
namespace Pelmevia.PackageTracker.Mobile.SDF {
   public partial class PackageTrackerDB {
      
      /// <summary>
      ///Represents strongly named DataRow class.
      ///</summary>
      public partial class signatureRow : global::System.Data.DataRow {
         
         /// <summary>
         /// Byte-array view of the signature column; reading a DBNull cell throws instead of
         /// returning null, so callers test IssignatureNull first.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public byte[] signature {
            get {
               try {
                  // The indexer returns object, and the reference cast to byte[] succeeds for a
                  // stored array but fails with InvalidCastException when the cell holds
                  // DBNull.Value, which is the case the catch below handles.
                  return ((byte[])(this[this.tablesignature.signatureColumn]));
               }
               catch (global::System.InvalidCastException e) {
                  // Rewraps the cast failure so the caller learns which column and table held
                  // DBNull; the original InvalidCastException is kept as InnerException.
                  throw new global::System.Data.StrongTypingException("The value for column \'signature\' in table \'signature\' is DBNull.", e);
               }
            }
            set {
               // Writes through the DataRow indexer, so the table's column type checks,
               // constraints and change events all run, and an Unchanged row becomes Modified.
               this[this.tablesignature.signatureColumn] = value;
            }
         }
         
         /// <summary>
         /// String view of signed_by, guarded against DBNull the same way as signature;
         /// Issigned_byNull is the non-throwing test.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string signed_by {
            get {
               try {
                  // A string cast of DBNull.Value throws, so the getter never yields a null string
                  // for a missing value; the catch below reports it instead.
                  return ((string)(this[this.tablesignature.signed_byColumn]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'signed_by\' in table \'signature\' is DBNull.", e);
               }
            }
            set {
               // Any value stored here replaces an earlier DBNull, after which Issigned_byNull
               // returns false.
               this[this.tablesignature.signed_byColumn] = value;
            }
         }
         
         /// <summary>
         /// record_status is read with no try/catch, so a DBNull cell surfaces as a plain
         /// InvalidCastException rather than StrongTypingException.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public short record_status {
            get {
               // Unboxing needs the stored object to be exactly a boxed Int16; for example, a
               // boxed Int32 holding 1 would also throw here even though 1 fits in a short.
               return ((short)(this[this.tablesignature.record_statusColumn]));
            }
            set {
               this[this.tablesignature.record_statusColumn] = value;
            }
         }
         
         /// <summary>
         /// company_id follows the unguarded pattern, and no IsNull helper exists for it in this
         /// class.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public int company_id {
            get {
               // Unboxing to int fails on DBNull.Value with InvalidCastException, which propagates
               // directly to the caller.
               return ((int)(this[this.tablesignature.company_idColumn]));
            }
            set {
               this[this.tablesignature.company_idColumn] = value;
            }
         }
         
         /// <summary>
         /// row_id is exposed as a Guid value, so the getter cannot represent a missing value and
         /// throws on DBNull.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public System.Guid row_id {
            get {
               // The unbox succeeds only when the cell holds a boxed Guid; anything else, DBNull
               // included, raises InvalidCastException.
               return ((global::System.Guid)(this[this.tablesignature.row_idColumn]));
            }
            set {
               this[this.tablesignature.row_idColumn] = value;
            }
         }
         
         /// <summary>
         /// signature_id is an unguarded int column read and written through the same indexer path
         /// as company_id.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public int signature_id {
            get {
               return ((int)(this[this.tablesignature.signature_idColumn]));
            }
            set {
               this[this.tablesignature.signature_idColumn] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool IssignatureNull() {
            return this.IsNull(this.tablesignature.signatureColumn);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void SetsignatureNull() {
            // Convert.DBNull is the DBNull.Value singleton; afterwards IssignatureNull returns
            // true and the signature getter throws until a new array is assigned. Whether the
            // store is accepted depends on the column allowing DBNull.
            this[this.tablesignature.signatureColumn] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Issigned_byNull() {
            // Same DBNull test as IssignatureNull, applied to signed_by.
            return this.IsNull(this.tablesignature.signed_byColumn);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setsigned_byNull() {
            // Stores DBNull in signed_by; the signed_by getter then throws StrongTypingException
            // until a string is written back.
            this[this.tablesignature.signed_byColumn] = global::System.Convert.DBNull;
         }
      }

      /// <summary>
      ///Represents strongly named DataRow class.
      ///</summary>
      public partial class transaction_to_noteRow : global::System.Data.DataRow {
         
         /// <summary>
         /// Typed table cached once at construction so every property can reach its DataColumn
         /// objects without recasting Table on each access.
         /// </summary>
         private transaction_to_noteDataTable tabletransaction_to_note;
         
         /// <summary>
         /// Internal and taking a DataRowBuilder, so outside code cannot construct rows directly;
         /// base(rb) binds the row to its table before the body runs.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         internal transaction_to_noteRow(global::System.Data.DataRowBuilder rb) : 
                 base(rb) {
            // Table is already set by the base constructor; this cast throws InvalidCastException
            // if the builder belongs to a table of another type.
            this.tabletransaction_to_note = ((transaction_to_noteDataTable)(this.Table));
         }
         
         /// <summary>
         /// The row holds a transaction_id and note_id pair plus record_status, company_id and
         /// row_id, all read without DBNull guards.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public int transaction_id {
            get {
               // Unboxing to int; a DBNull cell throws InvalidCastException here because this
               // getter has no catch.
               return ((int)(this[this.tabletransaction_to_note.transaction_idColumn]));
            }
            set {
               this[this.tabletransaction_to_note.transaction_idColumn] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public int note_id {
            get {
               // Same unguarded int read as transaction_id, so callers get no
               // StrongTypingException and no IsNull helper for this column.
               return ((int)(this[this.tabletransaction_to_note.note_idColumn]));
            }
            set {
               this[this.tabletransaction_to_note.note_idColumn] = value;
            }
         }
         
         /// <summary>
         /// Status is a short here as in the other row classes; the unbox needs a boxed Int16 in
         /// the cell.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public short record_status {
            get {
               return ((short)(this[this.tabletransaction_to_note.record_statusColumn]));
            }
            set {
               this[this.tabletransaction_to_note.record_statusColumn] = value;
            }
         }
         
         /// <summary>
         /// company_id is stored per link row, read and written through the cached table's column.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public int company_id {
            get {
               return ((int)(this[this.tabletransaction_to_note.company_idColumn]));
            }
            set {
               this[this.tabletransaction_to_note.company_idColumn] = value;
            }
         }
         
         /// <summary>
         /// Guid column read by unboxing; a missing value throws rather than producing Guid.Empty.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public System.Guid row_id {
            get {
               return ((global::System.Guid)(this[this.tabletransaction_to_note.row_idColumn]));
            }
            set {
               // Assigning a Guid boxes it and stores it through the indexer, which marks an
               // Unchanged row as Modified.
               this[this.tabletransaction_to_note.row_idColumn] = value;
            }
         }
      }

      /// <summary>
      ///Represents strongly named DataRow class.
      ///</summary>
      public partial class transaction_to_signatureRow : global::System.Data.DataRow {
         
         /// <summary>
         /// Cached typed table that every property on this row uses to find its columns.
         /// </summary>
         private transaction_to_signatureDataTable tabletransaction_to_signature;
         
         /// <summary>
         /// Rows come only from a DataRowBuilder; the base constructor attaches the row to its
         /// table before the cast below.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         internal transaction_to_signatureRow(global::System.Data.DataRowBuilder rb) : 
                 base(rb) {
            // The cast ties this row to transaction_to_signatureDataTable; a builder from any
            // other table type makes it throw.
            this.tabletransaction_to_signature = ((transaction_to_signatureDataTable)(this.Table));
         }
         
         /// <summary>
         /// Pairs a transaction_id with a signature_id; both are plain int columns with no DBNull
         /// guard.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public int transaction_id {
            get {
               // Unboxing to int throws InvalidCastException on DBNull, uncaught here.
               return ((int)(this[this.tabletransaction_to_signature.transaction_idColumn]));
            }
            set {
               this[this.tabletransaction_to_signature.transaction_idColumn] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public int signature_id {
            get {
               // Same int unbox as transaction_id; there is no Issignature_idNull method, so
               // callers cannot test this column through the row class.
               return ((int)(this[this.tabletransaction_to_signature.signature_idColumn]));
            }
            set {
               this[this.tabletransaction_to_signature.signature_idColumn] = value;
            }
         }
         
         /// <summary>
         /// record_status is read by unboxing to short, with the same exact-type requirement as in
         /// signatureRow.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public short record_status {
            get {
               return ((short)(this[this.tabletransaction_to_signature.record_statusColumn]));
            }
            set {
               this[this.tabletransaction_to_signature.record_statusColumn] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public int company_id {
            // Unguarded int read of company_id.
            get {
               return ((int)(this[this.tabletransaction_to_signature.company_idColumn]));
            }
            set {
               this[this.tabletransaction_to_signature.company_idColumn] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public System.Guid row_id {
            get {
               // Unboxes the stored Guid; DBNull or any non-Guid object raises
               // InvalidCastException.
               return ((global::System.Guid)(this[this.tabletransaction_to_signature.row_idColumn]));
            }
            set {
               this[this.tabletransaction_to_signature.row_idColumn] = value;
            }
         }
      }

      /// <summary>
      ///Represents strongly named DataRow class.
      ///</summary>
      public partial class routeRow : global::System.Data.DataRow {
         
         /// <summary>
         /// Cached routeDataTable giving the properties access to the route columns.
         /// </summary>
         private routeDataTable tableroute;
         
         /// <summary>
         /// Internal builder constructor; the row exists only as part of a table built through
         /// DataRowBuilder.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         internal routeRow(global::System.Data.DataRowBuilder rb) : 
                 base(rb) {
            // Cast succeeds only for a routeDataTable, so route columns are guaranteed to come
            // from the matching table.
            this.tableroute = ((routeDataTable)(this.Table));
         }
         
         /// <summary>
         /// route_id and route_name are read without DBNull guards, whereas route_description has
         /// one.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public int route_id {
            get {
               return ((int)(this[this.tableroute.route_idColumn]));
            }
            set {
               this[this.tableroute.route_idColumn] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string route_name {
            get {
               // A DBNull route_name fails the string cast with a plain InvalidCastException,
               // since only route_description has a catch.
               return ((string)(this[this.tableroute.route_nameColumn]));
            }
            set {
               this[this.tableroute.route_nameColumn] = value;
            }
         }
         
         /// <summary>
         /// Nullable text column: read it only after Isroute_descriptionNull returns false, or the
         /// getter throws StrongTypingException.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string route_description {
            get {
               try {
                  // The string cast fails on DBNull.Value, which is caught below and rethrown with
                  // the column and table named.
                  return ((string)(this[this.tableroute.route_descriptionColumn]));
               }
               catch (global::System.InvalidCastException e) {
                  // InnerException keeps the original cast failure for diagnosis.
                  throw new global::System.Data.StrongTypingException("The value for column \'route_description\' in table \'route\' is DBNull.", e);
               }
            }
            set {
               this[this.tableroute.route_descriptionColumn] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public int company_id {
            get {
               return ((int)(this[this.tableroute.company_idColumn]));
            }
            set {
               this[this.tableroute.company_idColumn] = value;
            }
         }
         
         /// <summary>
         /// record_status for routes is again a short, unboxed without a guard.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public short record_status {
            get {
               return ((short)(this[this.tableroute.record_statusColumn]));
            }
            set {
               this[this.tableroute.record_statusColumn] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isroute_descriptionNull() {
            // Checks route_description for DBNull without touching the cast, giving callers a
            // non-throwing test.
            return this.IsNull(this.tableroute.route_descriptionColumn);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setroute_descriptionNull() {
            // Clears route_description to DBNull; Isroute_descriptionNull then returns true and
            // the getter throws until new text is set.
            this[this.tableroute.route_descriptionColumn] = global::System.Convert.DBNull;
         }
      }

      /// <summary>
      ///Represents strongly named DataRow class.
      ///</summary>
      public partial class sitesRow : global::System.Data.DataRow {
         
         /// <summary>
         /// Cached sitesDataTable that gives access to the fixed set of date, number and text
         /// columns read by the properties below.
         /// </summary>
         private sitesDataTable tablesites;
         
         /// <summary>
         /// Same internal DataRowBuilder construction as the other row classes; base(rb) attaches
         /// the row to the sites table.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         internal sitesRow(global::System.Data.DataRowBuilder rb) : 
                 base(rb) {
            // The cast fails for any table type other than sitesDataTable.
            this.tablesites = ((sitesDataTable)(this.Table));
         }
         
         /// <summary>
         /// site_id is an unguarded int; a DBNull cell throws InvalidCastException directly.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public int site_id {
            get {
               return ((int)(this[this.tablesites.site_idColumn]));
            }
            set {
               this[this.tablesites.site_idColumn] = value;
            }
         }
         
         /// <summary>
         /// site_name has no try/catch, unlike description, so DBNull here surfaces as a plain
         /// InvalidCastException.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string site_name {
            get {
               return ((string)(this[this.tablesites.site_nameColumn]));
            }
            set {
               this[this.tablesites.site_nameColumn] = value;
            }
         }
         
         /// <summary>
         /// Guarded text column; IsdescriptionNull is the non-throwing check.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string description {
            get {
               try {
                  return ((string)(this[this.tablesites.descriptionColumn]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'description\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.descriptionColumn] = value;
            }
         }
         
         /// <summary>
         /// Five guarded DateTime columns follow; a missing value never reads as default(DateTime)
         /// but throws, so callers test Isusrdefdate1Null and the like first.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public System.DateTime usrdefdate1 {
            get {
               try {
                  // Unboxing to DateTime requires a boxed DateTime in the cell; DBNull.Value fails
                  // and is converted below.
                  return ((global::System.DateTime)(this[this.tablesites.usrdefdate1Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate1\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               // A DateTime value is boxed on assignment, so this setter cannot store DBNull;
               // Setusrdefdate1Null does that.
               this[this.tablesites.usrdefdate1Column] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public System.DateTime usrdefdate2 {
            get {
               try {
                  return ((global::System.DateTime)(this[this.tablesites.usrdefdate2Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate2\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdefdate2Column] = value;
            }
         }
         
         /// <summary>
         /// Same guarded DateTime pattern as usrdefdate1 and usrdefdate2, applied to the third date
         /// column.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public System.DateTime usrdefdate3 {
            get {
               try {
                  return ((global::System.DateTime)(this[this.tablesites.usrdefdate3Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate3\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdefdate3Column] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public System.DateTime usrdefdate4 {
            get {
               try {
                  return ((global::System.DateTime)(this[this.tablesites.usrdefdate4Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate4\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdefdate4Column] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public System.DateTime usrdefdate5 {
            get {
               try {
                  // Like the other date getters, the catch covers only InvalidCastException, the
                  // only failure this cast is expected to raise.
                  return ((global::System.DateTime)(this[this.tablesites.usrdefdate5Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate5\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdefdate5Column] = value;
            }
         }
         
         /// <summary>
         /// Five guarded decimal columns follow; a null cell throws StrongTypingException rather
         /// than reading as zero.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public decimal usrdefnumber1 {
            get {
               try {
                  // Unboxing to decimal requires a boxed Decimal; for example, a boxed double 2.5
                  // would throw, even though the value converts.
                  return ((decimal)(this[this.tablesites.usrdefnumber1Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber1\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdefnumber1Column] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public decimal usrdefnumber2 {
            get {
               try {
                  return ((decimal)(this[this.tablesites.usrdefnumber2Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber2\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdefnumber2Column] = value;
            }
         }
         
         /// <summary>
         /// Third decimal column, guarded the same way; Isusrdefnumber3Null is the check to call
         /// first.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public decimal usrdefnumber3 {
            get {
               try {
                  return ((decimal)(this[this.tablesites.usrdefnumber3Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber3\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdefnumber3Column] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public decimal usrdefnumber4 {
            get {
               try {
                  return ((decimal)(this[this.tablesites.usrdefnumber4Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber4\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdefnumber4Column] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public decimal usrdefnumber5 {
            get {
               try {
                  // A DBNull here gives StrongTypingException whose message names usrdefnumber5
                  // and table sites.
                  return ((decimal)(this[this.tablesites.usrdefnumber5Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdefnumber5\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdefnumber5Column] = value;
            }
         }
         
         /// <summary>
         /// Ten guarded string columns follow, each with matching Is...Null and Set...Null methods
         /// further down.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string usrdeftext1 {
            get {
               try {
                  // String cast of DBNull.Value throws InvalidCastException, turned into
                  // StrongTypingException by the catch below.
                  return ((string)(this[this.tablesites.usrdeftext1Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext1\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdeftext1Column] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string usrdeftext2 {
            get {
               try {
                  return ((string)(this[this.tablesites.usrdeftext2Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext2\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdeftext2Column] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string usrdeftext3 {
            get {
               try {
                  return ((string)(this[this.tablesites.usrdeftext3Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext3\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdeftext3Column] = value;
            }
         }
         
         /// <summary>
         /// Fourth text column; same guard and same message format, with only the column name
         /// changed.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string usrdeftext4 {
            get {
               try {
                  return ((string)(this[this.tablesites.usrdeftext4Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext4\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdeftext4Column] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string usrdeftext5 {
            get {
               try {
                  return ((string)(this[this.tablesites.usrdeftext5Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext5\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdeftext5Column] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string usrdeftext6 {
            get {
               try {
                  return ((string)(this[this.tablesites.usrdeftext6Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext6\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdeftext6Column] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string usrdeftext7 {
            get {
               try {
                  // Reads usrdeftext7 with the same guarded cast as the other text columns.
                  return ((string)(this[this.tablesites.usrdeftext7Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext7\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdeftext7Column] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string usrdeftext8 {
            get {
               try {
                  return ((string)(this[this.tablesites.usrdeftext8Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext8\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdeftext8Column] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string usrdeftext9 {
            get {
               try {
                  return ((string)(this[this.tablesites.usrdeftext9Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext9\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdeftext9Column] = value;
            }
         }
         
         /// <summary>
         /// Last of the text columns; Isusrdeftext10Null guards it.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string usrdeftext10 {
            get {
               try {
                  return ((string)(this[this.tablesites.usrdeftext10Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdeftext10\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.usrdeftext10Column] = value;
            }
         }
         
         /// <summary>
         /// record_status for sites is an unguarded short, unlike the usrdef columns above.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public short record_status {
            get {
               return ((short)(this[this.tablesites.record_statusColumn]));
            }
            set {
               this[this.tablesites.record_statusColumn] = value;
            }
         }
         
         /// <summary>
         /// company_id is read without a guard, so a DBNull cell throws a plain
         /// InvalidCastException.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public int company_id {
            get {
               return ((int)(this[this.tablesites.company_idColumn]));
            }
            set {
               this[this.tablesites.company_idColumn] = value;
            }
         }
         
         /// <summary>
         /// update_user_id is an int but, unlike company_id, is guarded, so a missing value gives
         /// StrongTypingException and Isupdate_user_idNull can test for it.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public int update_user_id {
            get {
               try {
                  // Unboxing to int fails on DBNull.Value, which the catch below reports with the
                  // column name.
                  return ((int)(this[this.tablesites.update_user_idColumn]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'update_user_id\' in table \'sites\' is DBNull.", e);
               }
            }
            set {
               this[this.tablesites.update_user_idColumn] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool IsdescriptionNull() {
            // Non-throwing DBNull test for description, to call before the description getter.
            return this.IsNull(this.tablesites.descriptionColumn);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void SetdescriptionNull() {
            // Stores DBNull.Value in description; the getter then throws until text is written
            // back.
            this[this.tablesites.descriptionColumn] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdefdate1Null() {
            // Each Is...Null method below calls DataRow.IsNull on its own column and never casts,
            // so none of them raises the getters' StrongTypingException.
            return this.IsNull(this.tablesites.usrdefdate1Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdefdate1Null() {
            // Each Set...Null method below assigns Convert.DBNull to one column through the
            // indexer, so change events and row-state updates apply as with any other write.
            this[this.tablesites.usrdefdate1Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdefdate2Null() {
            return this.IsNull(this.tablesites.usrdefdate2Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdefdate2Null() {
            this[this.tablesites.usrdefdate2Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdefdate3Null() {
            return this.IsNull(this.tablesites.usrdefdate3Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdefdate3Null() {
            this[this.tablesites.usrdefdate3Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdefdate4Null() {
            return this.IsNull(this.tablesites.usrdefdate4Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdefdate4Null() {
            this[this.tablesites.usrdefdate4Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdefdate5Null() {
            return this.IsNull(this.tablesites.usrdefdate5Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdefdate5Null() {
            this[this.tablesites.usrdefdate5Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdefnumber1Null() {
            // Returns true when usrdefnumber1 holds DBNull, the case in which its getter would
            // throw.
            return this.IsNull(this.tablesites.usrdefnumber1Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdefnumber1Null() {
            // After this call the usrdefnumber1 getter throws until a decimal is assigned again.
            this[this.tablesites.usrdefnumber1Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdefnumber2Null() {
            return this.IsNull(this.tablesites.usrdefnumber2Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdefnumber2Null() {
            this[this.tablesites.usrdefnumber2Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdefnumber3Null() {
            return this.IsNull(this.tablesites.usrdefnumber3Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdefnumber3Null() {
            this[this.tablesites.usrdefnumber3Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdefnumber4Null() {
            return this.IsNull(this.tablesites.usrdefnumber4Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdefnumber4Null() {
            this[this.tablesites.usrdefnumber4Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdefnumber5Null() {
            return this.IsNull(this.tablesites.usrdefnumber5Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdefnumber5Null() {
            this[this.tablesites.usrdefnumber5Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdeftext1Null() {
            // DBNull check for the first text column.
            return this.IsNull(this.tablesites.usrdeftext1Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdeftext1Null() {
            this[this.tablesites.usrdeftext1Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdeftext2Null() {
            return this.IsNull(this.tablesites.usrdeftext2Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdeftext2Null() {
            this[this.tablesites.usrdeftext2Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdeftext3Null() {
            return this.IsNull(this.tablesites.usrdeftext3Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdeftext3Null() {
            this[this.tablesites.usrdeftext3Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdeftext4Null() {
            return this.IsNull(this.tablesites.usrdeftext4Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdeftext4Null() {
            this[this.tablesites.usrdeftext4Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdeftext5Null() {
            return this.IsNull(this.tablesites.usrdeftext5Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdeftext5Null() {
            // Clears usrdeftext5; reading it afterwards throws StrongTypingException.
            this[this.tablesites.usrdeftext5Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdeftext6Null() {
            return this.IsNull(this.tablesites.usrdeftext6Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdeftext6Null() {
            this[this.tablesites.usrdeftext6Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdeftext7Null() {
            return this.IsNull(this.tablesites.usrdeftext7Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdeftext7Null() {
            this[this.tablesites.usrdeftext7Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdeftext8Null() {
            return this.IsNull(this.tablesites.usrdeftext8Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdeftext8Null() {
            this[this.tablesites.usrdeftext8Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdeftext9Null() {
            return this.IsNull(this.tablesites.usrdeftext9Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdeftext9Null() {
            this[this.tablesites.usrdeftext9Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isusrdeftext10Null() {
            // DBNull check for the last text column.
            return this.IsNull(this.tablesites.usrdeftext10Column);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setusrdeftext10Null() {
            this[this.tablesites.usrdeftext10Column] = global::System.Convert.DBNull;
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool Isupdate_user_idNull() {
            // Tests update_user_id for DBNull, the only int column on this row with such a helper.
            return this.IsNull(this.tablesites.update_user_idColumn);
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public void Setupdate_user_idNull() {
            // Stores DBNull in update_user_id; whether it is accepted depends on the column
            // allowing DBNull.
            this[this.tablesites.update_user_idColumn] = global::System.Convert.DBNull;
         }
      }

      /// <summary>
      ///Represents strongly named DataRow class.
      ///</summary>
      public partial class locationRow : global::System.Data.DataRow {
         
         /// <summary>
         /// Cached locationDataTable giving the properties access to the location columns.
         /// </summary>
         private locationDataTable tablelocation;
         
         /// <summary>
         /// Internal DataRowBuilder constructor, matching the other row classes.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         internal locationRow(global::System.Data.DataRowBuilder rb) : 
                 base(rb) {
            // The cast requires a locationDataTable; any other table type throws
            // InvalidCastException.
            this.tablelocation = ((locationDataTable)(this.Table));
         }
         
         /// <summary>
         /// location_id and site_id are unguarded ints; a DBNull in either throws
         /// InvalidCastException.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public int location_id {
            get {
               return ((int)(this[this.tablelocation.location_idColumn]));
            }
            set {
               this[this.tablelocation.location_idColumn] = value;
            }
         }
         
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public int site_id {
            get {
               return ((int)(this[this.tablelocation.site_idColumn]));
            }
            set {
               this[this.tablelocation.site_idColumn] = value;
            }
         }
         
         /// <summary>
         /// Unlike sites.description, this description column has no catch, so DBNull surfaces as a
         /// plain InvalidCastException.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string description {
            get {
               return ((string)(this[this.tablelocation.descriptionColumn]));
            }
            set {
               this[this.tablelocation.descriptionColumn] = value;
            }
         }
         
         /// <summary>
         /// code is an unguarded string column read with the same direct cast.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public string code {
            get {
               return ((string)(this[this.tablelocation.codeColumn]));
            }
            set {
               this[this.tablelocation.codeColumn] = value;
            }
         }
         
         /// <summary>
         /// Guarded bool column: a missing value throws StrongTypingException and never reads as
         /// false.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public bool default_location {
            get {
               try {
                  // Unboxing to bool fails on DBNull.Value, which the catch below reports with the
                  // column and table named.
                  return ((bool)(this[this.tablelocation.default_locationColumn]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'default_location\' in table \'location\' is DBNull.", e);
               }
            }
            set {
               this[this.tablelocation.default_locationColumn] = value;
            }
         }
         
         /// <summary>
         /// Guarded DateTime column; a DBNull cell throws rather than reading as default(DateTime).
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public System.DateTime usrdefdate1 {
            get {
               try {
                  return ((global::System.DateTime)(this[this.tablelocation.usrdefdate1Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate1\' in table \'location\' is DBNull.", e);
               }
            }
            set {
               this[this.tablelocation.usrdefdate1Column] = value;
            }
         }
         
         /// <summary>
         /// Second guarded date column, read with the same DateTime unbox as usrdefdate1.
         /// </summary>
         [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
         public System.DateTime usrdefdate2 {
            get {
               try {
                  return ((global::System.DateTime)(this[this.tablelocation.usrdefdate2Column]));
               }
               catch (global::System.InvalidCastException e) {
                  throw new global::System.Data.StrongTypingException("The value for column \'usrdefdate2\' in table \'location\' is DBNull.", e);
               }
            }
            set {
               // Boxes the DateTime and stores it through the indexer, replacing any earlier
               // DBNull.
               this[this.tablelocation.usrdefdate2Column] = value;
            }
         }
      }
   }
}

#pragma warning restore 1591
