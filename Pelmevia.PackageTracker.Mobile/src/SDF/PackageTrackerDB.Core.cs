/*
 * Provides the typed in-memory store for the package tracker's local data. PackageTrackerDB
 * creates eleven typed tables in a fixed order and keeps a field for each, so callers reach a
 * table through a property instead of by name. Each table class here builds its columns in
 * InitClass and keeps them in fields; InitVars can rebind those fields by column name after
 * cloning or deserialization. NewRowFromBuilder makes every row of a table an instance of its own
 * row class. notesRow and transactionsRow each keep a typed reference to their owning table.
 */
namespace Pelmevia.PackageTracker.Mobile.SDF {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data: the DataSet core and the tables and
    ///rows the other parts of this typed DataSet name but do not hold.
    ///</summary>
    public partial class PackageTrackerDB : global::System.Data.DataSet {
        
        /// <summary>
        /// Holds the package table created in InitClass. The package property returns this same
        /// instance, which is also at index 0 of Tables.
        /// </summary>
        private packageDataTable tablepackage;
        
        /// <summary>
        /// Created second in InitClass, so it sits at index 1 of Tables.
        /// </summary>
        private package_pictureDataTable tablepackage_picture;
        
        /// <summary>
        /// Created third in InitClass; Tables[2] and the transactions property give the same
        /// object.
        /// </summary>
        private transactionsDataTable tabletransactions;
        
        /// <summary>
        /// The notes table, at index 3 of Tables. Its rows link to transactions through
        /// transaction_to_note.
        /// </summary>
        private notesDataTable tablenotes;
        
        /// <summary>
        /// The recipient table, at index 4 of Tables. It holds names, contact fields, site and
        /// location ids, and the usrdef value columns.
        /// </summary>
        private recipientDataTable tablerecipient;
        
        /// <summary>
        /// The signature table, at index 5 of Tables. Its byte array column holds the signature
        /// data.
        /// </summary>
        private signatureDataTable tablesignature;
        
        /// <summary>
        /// The first of two link tables; each row pairs a transaction_id with a note_id. It sits at
        /// index 6 of Tables.
        /// </summary>
        private transaction_to_noteDataTable tabletransaction_to_note;
        
        /// <summary>
        /// The second link table, pairing transaction_id with signature_id, at index 7 of Tables.
        /// </summary>
        private transaction_to_signatureDataTable tabletransaction_to_signature;
        
        /// <summary>
        /// The route table, at index 8 of Tables.
        /// </summary>
        private routeDataTable tableroute;
        
        /// <summary>
        /// The sites table, at index 9 of Tables.
        /// </summary>
        private sitesDataTable tablesites;
        
        /// <summary>
        /// The location table, added last in InitClass and so at index 10 of Tables.
        /// </summary>
        private locationDataTable tablelocation;
        
        /// <summary>
        /// Builds an empty set with all eleven tables and no rows. DebuggerNonUserCode makes the
        /// debugger step over these members when Just My Code is on.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public PackageTrackerDB() {
            // BeginInit marks the DataSet as being initialized until EndInit runs, so InitClass
            // can add tables while that state is set.
            this.BeginInit();
            // Must run between BeginInit and EndInit; it sets every table field, so no property
            // returns null once the constructor has run.
            this.InitClass();
            // Ends the initialization that BeginInit started. From this point the set behaves as a
            // normal DataSet.
            this.EndInit();
        }
        
        /// <summary>
        /// Sets the dataset's XML identity and constraint checking, then creates and registers each
        /// table. The order of the Tables.Add calls fixes each table's index in Tables.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            // DataSetName becomes the root element name when the set is written with WriteXml.
            this.DataSetName = "PackageTrackerDB";
            // An empty Prefix writes the XML elements without a namespace prefix.
            this.Prefix = "";
            // When true, a change that breaks a unique or foreign-key constraint on these tables
            // throws ConstraintException instead of being accepted.
            this.EnforceConstraints = true;
            // The table's own constructor names it and builds its columns, so it is complete
            // before it joins the set.
            this.tablepackage = new packageDataTable();
            // Tables.Add throws DuplicateNameException if a table of the same name is already
            // present, and ArgumentException if the table already belongs to another DataSet.
            base.Tables.Add(this.tablepackage);
            this.tablepackage_picture = new package_pictureDataTable();
            base.Tables.Add(this.tablepackage_picture);
            // Added after package and package_picture, so it is Tables[2].
            this.tabletransactions = new transactionsDataTable();
            base.Tables.Add(this.tabletransactions);
            this.tablenotes = new notesDataTable();
            base.Tables.Add(this.tablenotes);
            // Added fifth, so Tables[4] refers to the same table as the recipient property.
            this.tablerecipient = new recipientDataTable();
            base.Tables.Add(this.tablerecipient);
            this.tablesignature = new signatureDataTable();
            base.Tables.Add(this.tablesignature);
            // Both link tables follow the tables they join, at indexes 6 and 7.
            this.tabletransaction_to_note = new transaction_to_noteDataTable();
            base.Tables.Add(this.tabletransaction_to_note);
            this.tabletransaction_to_signature = new transaction_to_signatureDataTable();
            base.Tables.Add(this.tabletransaction_to_signature);
            this.tableroute = new routeDataTable();
            base.Tables.Add(this.tableroute);
            this.tablesites = new sitesDataTable();
            base.Tables.Add(this.tablesites);
            // Added last, at index 10; with this call the Tables collection holds eleven tables.
            this.tablelocation = new locationDataTable();
            base.Tables.Add(this.tablelocation);
        }
        
        /// <summary>
        /// Returns the field set in InitClass, not a fresh lookup in Tables, so the cost is a
        /// single field read.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public packageDataTable package {
            get {
                return this.tablepackage;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public package_pictureDataTable package_picture {
            get {
                return this.tablepackage_picture;
            }
        }
        
        /// <summary>
        /// Gives typed access to the transactions table; its rows are transactionsRow instances,
        /// which keep a reference back to this table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public transactionsDataTable transactions {
            get {
                return this.tabletransactions;
            }
        }
        
        /// <summary>
        /// Returns the notes table; index it with an int to get notesRow values without casting.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public notesDataTable notes {
            get {
                return this.tablenotes;
            }
        }
        
        /// <summary>
        /// Returns the recipient table with its 34 columns. The usrdef date, number and text
        /// columns hold the custom field values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public recipientDataTable recipient {
            get {
                return this.tablerecipient;
            }
        }
        
        /// <summary>
        /// Returns the signature table, whose signature column holds the signature data as a byte
        /// array.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public signatureDataTable signature {
            get {
                return this.tablesignature;
            }
        }
        
        /// <summary>
        /// Returns the link table that pairs transactions with notes; the pairing rests only on
        /// matching id values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public transaction_to_noteDataTable transaction_to_note {
            get {
                return this.tabletransaction_to_note;
            }
        }
        
        /// <summary>
        /// Returns the link table that pairs transactions with signatures by transaction_id and
        /// signature_id.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public transaction_to_signatureDataTable transaction_to_signature {
            get {
                return this.tabletransaction_to_signature;
            }
        }
        
        /// <summary>
        /// Returns the route table, which has route_id, route_name, route_description, company_id
        /// and record_status but no row_id column.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public routeDataTable route {
            get {
                return this.tableroute;
            }
        }
        
        /// <summary>
        /// Returns the sites table; its last column is update_user_id, where recipient has
        /// updated_id.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public sitesDataTable sites {
            get {
                return this.tablesites;
            }
        }
        
        /// <summary>
        /// Returns the location table, whose rows carry a site_id tying each location to a site.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public locationDataTable location {
            get {
                return this.tablelocation;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class notesDataTable : global::System.Data.TypedTableBase<notesRow> {
            
            /// <summary>
            /// Set by InitClass when the table is built, and by InitVars after Clone or
            /// deserialization. The property note_idColumn returns it.
            /// </summary>
            private global::System.Data.DataColumn columnnote_id;
            
            /// <summary>
            /// The note_text column holds the text of the note as a string.
            /// </summary>
            private global::System.Data.DataColumn columnnote_text;
            
            private global::System.Data.DataColumn columnrecord_status;
            
            private global::System.Data.DataColumn columncompany_id;
            
            private global::System.Data.DataColumn columnedit_status;
            
            /// <summary>
            /// row_id is a Guid column, unlike the int id columns, so it can be set without any
            /// numbering shared with other rows.
            /// </summary>
            private global::System.Data.DataColumn columnrow_id;
            
            /// <summary>
            /// The only bool column in these tables; the processedColumn property exposes it.
            /// </summary>
            private global::System.Data.DataColumn columnprocessed;
            
            /// <summary>
            /// Names the table "notes" before adding columns. The DataSet finds the table under
            /// that name, and WriteXml uses it as the element name of each row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public notesDataTable() {
                this.TableName = "notes";
                // BeginInit and EndInit bracket InitClass, so the seven columns are added while
                // the table is marked as initializing.
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Used when a serialized table is read back. The base constructor restores the columns
            /// and rows, but InitClass does not run, so the column fields would stay null without
            /// InitVars.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected notesDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                // Points each column field at the restored column of the same name.
                this.InitVars();
            }
            
            /// <summary>
            /// Returns the cached DataColumn. Indexing a row with it, as row[table.note_idColumn],
            /// skips the lookup by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn note_idColumn {
                get {
                    return this.columnnote_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn note_textColumn {
                get {
                    return this.columnnote_text;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn record_statusColumn {
                get {
                    return this.columnrecord_status;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn company_idColumn {
                get {
                    return this.columncompany_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn edit_statusColumn {
                get {
                    return this.columnedit_status;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn row_idColumn {
                get {
                    return this.columnrow_id;
                }
            }
            
            /// <summary>
            /// Returns the processed column; it is null only if InitVars ran on a table without a
            /// column of that name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn processedColumn {
                get {
                    return this.columnprocessed;
                }
            }
            
            /// <summary>
            /// Counts every row in Rows, including rows marked Deleted. With three unchanged rows,
            /// calling Delete on one leaves Count at 3 until AcceptChanges removes it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Valid for 0 through Count - 1; other values make Rows[index] throw
            /// IndexOutOfRangeException. The cast holds because NewRowFromBuilder makes every row
            /// of this table a notesRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public notesRow this[int index] {
                get {
                    return ((notesRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Adds a row made by NewnotesRow and sets its RowState to Added. A row already in this
            /// table or in another table makes Rows.Add throw ArgumentException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddnotesRow(notesRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Returns a detached row with this table's columns. It is not part of Rows until it is
            /// passed to AddnotesRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public notesRow NewnotesRow() {
                return ((notesRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Copies the schema without the rows. base.Clone builds the copy through
            /// CreateInstance, so the result is a notesDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                notesDataTable cln = ((notesDataTable)(base.Clone()));
                // Points the copy's column fields at the columns the copy holds; otherwise they
                // could still name the columns the copy's constructor built.
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Returns a new notesDataTable, so Clone and Copy produce the typed class instead of a
            /// plain DataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new notesDataTable();
            }
            
            /// <summary>
            /// Rebinds all seven column fields by name. Columns[name] returns null for a missing
            /// name, so a column absent from the schema leaves its field null instead of throwing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                // Each name here must match the name given in InitClass; a misspelled name leaves
                // its field null.
                this.columnnote_id = base.Columns["note_id"];
                this.columnnote_text = base.Columns["note_text"];
                this.columnrecord_status = base.Columns["record_status"];
                this.columncompany_id = base.Columns["company_id"];
                this.columnedit_status = base.Columns["edit_status"];
                this.columnrow_id = base.Columns["row_id"];
                this.columnprocessed = base.Columns["processed"];
            }
            
            /// <summary>
            /// Creates the seven columns in a fixed order: note_id at ordinal 0 through processed
            /// at ordinal 6. Each column is stored, with a null expression, and is written to XML
            /// as a child element.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // MappingType.Element writes the value as a child element of each row in WriteXml,
                // not as an attribute.
                this.columnnote_id = new global::System.Data.DataColumn("note_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnote_id);
                this.columnnote_text = new global::System.Data.DataColumn("note_text", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnote_text);
                // record_status is stored as a plain int; any status meaning comes from the code
                // that reads it.
                this.columnrecord_status = new global::System.Data.DataColumn("record_status", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrecord_status);
                this.columncompany_id = new global::System.Data.DataColumn("company_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncompany_id);
                this.columnedit_status = new global::System.Data.DataColumn("edit_status", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnedit_status);
                // typeof(Guid) makes the column accept only Guid values or DBNull; InitClass sets
                // no default value here.
                this.columnrow_id = new global::System.Data.DataColumn("row_id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrow_id);
                // A bool column; until a value is set it holds DBNull, not false.
                this.columnprocessed = new global::System.Data.DataColumn("processed", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnprocessed);
            }
            
            /// <summary>
            /// The table calls this for every row it creates, including rows made by NewRow and by
            /// loading, so each one is a notesRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new notesRow(builder);
            }
            
            /// <summary>
            /// Tells DataTable which row type to use when it builds row arrays, so the results of
            /// Select can be cast to notesRow[].
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(notesRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class recipientDataTable : global::System.Data.TypedTableBase<recipientRow> {
            
            /// <summary>
            /// First of the 34 column fields of the recipient table. InitClass fills them in
            /// ordinal order, starting with recipient_id at 0.
            /// </summary>
            private global::System.Data.DataColumn columnrecipient_id;
            
            /// <summary>
            /// first_name and last_name are separate string columns.
            /// </summary>
            private global::System.Data.DataColumn columnfirst_name;
            
            private global::System.Data.DataColumn columnlast_name;
            
            /// <summary>
            /// email is a plain string column with no format check in this class.
            /// </summary>
            private global::System.Data.DataColumn columnemail;
            
            private global::System.Data.DataColumn columndepartment;
            
            private global::System.Data.DataColumn columntitle;
            
            private global::System.Data.DataColumn columnmanager;
            
            /// <summary>
            /// site_id and location_id are int columns that hold ids from the sites and location
            /// tables; no relation between the tables is declared in this class.
            /// </summary>
            private global::System.Data.DataColumn columnsite_id;
            
            private global::System.Data.DataColumn columnlocation_id;
            
            /// <summary>
            /// The five usrdefdate columns occupy ordinals 9 to 13 and hold DateTime values.
            /// </summary>
            private global::System.Data.DataColumn columnusrdefdate1;
            
            private global::System.Data.DataColumn columnusrdefdate2;
            
            private global::System.Data.DataColumn columnusrdefdate3;
            
            private global::System.Data.DataColumn columnusrdefdate4;
            
            private global::System.Data.DataColumn columnusrdefdate5;
            
            /// <summary>
            /// The five usrdefnumber columns occupy ordinals 14 to 18 and use decimal, so values
            /// such as 12.50 keep their exact decimal digits.
            /// </summary>
            private global::System.Data.DataColumn columnusrdefnumber1;
            
            private global::System.Data.DataColumn columnusrdefnumber2;
            
            private global::System.Data.DataColumn columnusrdefnumber3;
            
            private global::System.Data.DataColumn columnusrdefnumber4;
            
            private global::System.Data.DataColumn columnusrdefnumber5;
            
            /// <summary>
            /// The ten usrdeftext columns occupy ordinals 19 to 28 and hold strings.
            /// </summary>
            private global::System.Data.DataColumn columnusrdeftext1;
            
            private global::System.Data.DataColumn columnusrdeftext2;
            
            private global::System.Data.DataColumn columnusrdeftext3;
            
            private global::System.Data.DataColumn columnusrdeftext4;
            
            private global::System.Data.DataColumn columnusrdeftext5;
            
            private global::System.Data.DataColumn columnusrdeftext6;
            
            private global::System.Data.DataColumn columnusrdeftext7;
            
            private global::System.Data.DataColumn columnusrdeftext8;
            
            private global::System.Data.DataColumn columnusrdeftext9;
            
            private global::System.Data.DataColumn columnusrdeftext10;
            
            /// <summary>
            /// updated_date is at ordinal 29 and holds a DateTime.
            /// </summary>
            private global::System.Data.DataColumn columnupdated_date;
            
            private global::System.Data.DataColumn columnrecord_status;
            
            /// <summary>
            /// updated_id is an int column at ordinal 31.
            /// </summary>
            private global::System.Data.DataColumn columnupdated_id;
            
            private global::System.Data.DataColumn columncompany_id;
            
            /// <summary>
            /// row_id is the last column, at ordinal 33, and holds a Guid.
            /// </summary>
            private global::System.Data.DataColumn columnrow_id;
            
            /// <summary>
            /// Names the table "recipient" and builds all 34 columns between BeginInit and EndInit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public recipientDataTable() {
                this.TableName = "recipient";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Restores a serialized recipient table through the base constructor, then rebinds the
            /// 34 column fields by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected recipientDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Returns the recipient_id column; reading a row through it avoids a lookup by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn recipient_idColumn {
                get {
                    return this.columnrecipient_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn first_nameColumn {
                get {
                    return this.columnfirst_name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn last_nameColumn {
                get {
                    return this.columnlast_name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn emailColumn {
                get {
                    return this.columnemail;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn departmentColumn {
                get {
                    return this.columndepartment;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn titleColumn {
                get {
                    return this.columntitle;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn managerColumn {
                get {
                    return this.columnmanager;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn site_idColumn {
                get {
                    return this.columnsite_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn location_idColumn {
                get {
                    return this.columnlocation_id;
                }
            }
            
            /// <summary>
            /// Returns the first user-defined date column. The five date properties follow the
            /// numbering of the column names.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefdate1Column {
                get {
                    return this.columnusrdefdate1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefdate2Column {
                get {
                    return this.columnusrdefdate2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefdate3Column {
                get {
                    return this.columnusrdefdate3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefdate4Column {
                get {
                    return this.columnusrdefdate4;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefdate5Column {
                get {
                    return this.columnusrdefdate5;
                }
            }
            
            /// <summary>
            /// Returns the first decimal custom column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefnumber1Column {
                get {
                    return this.columnusrdefnumber1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefnumber2Column {
                get {
                    return this.columnusrdefnumber2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefnumber3Column {
                get {
                    return this.columnusrdefnumber3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefnumber4Column {
                get {
                    return this.columnusrdefnumber4;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefnumber5Column {
                get {
                    return this.columnusrdefnumber5;
                }
            }
            
            /// <summary>
            /// Returns the first of ten text custom columns; usrdeftext10Column is the last of
            /// them.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext1Column {
                get {
                    return this.columnusrdeftext1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext2Column {
                get {
                    return this.columnusrdeftext2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext3Column {
                get {
                    return this.columnusrdeftext3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext4Column {
                get {
                    return this.columnusrdeftext4;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext5Column {
                get {
                    return this.columnusrdeftext5;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext6Column {
                get {
                    return this.columnusrdeftext6;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext7Column {
                get {
                    return this.columnusrdeftext7;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext8Column {
                get {
                    return this.columnusrdeftext8;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext9Column {
                get {
                    return this.columnusrdeftext9;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext10Column {
                get {
                    return this.columnusrdeftext10;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn updated_dateColumn {
                get {
                    return this.columnupdated_date;
                }
            }
            
            /// <summary>
            /// Returns the record_status int column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn record_statusColumn {
                get {
                    return this.columnrecord_status;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn updated_idColumn {
                get {
                    return this.columnupdated_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn company_idColumn {
                get {
                    return this.columncompany_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn row_idColumn {
                get {
                    return this.columnrow_id;
                }
            }
            
            /// <summary>
            /// Includes rows marked Deleted, because they stay in Rows until AcceptChanges or
            /// RejectChanges.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the row at the given index to recipientRow. The index must lie between 0 and
            /// Count - 1.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public recipientRow this[int index] {
                get {
                    return ((recipientRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Adding runs any constraint checks on the table; the added row keeps RowState Added
            /// until AcceptChanges.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddrecipientRow(recipientRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// The new row is detached and holds DBNull in every column until values are set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public recipientRow NewrecipientRow() {
                return ((recipientRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Returns an empty copy with the same 34 columns, then rebinds the copy's column
            /// fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                recipientDataTable cln = ((recipientDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Lets Clone and Copy create a recipientDataTable instead of a plain DataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new recipientDataTable();
            }
            
            /// <summary>
            /// Rebinds every column field after Clone or deserialization; the names must match
            /// those used in InitClass.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnrecipient_id = base.Columns["recipient_id"];
                this.columnfirst_name = base.Columns["first_name"];
                this.columnlast_name = base.Columns["last_name"];
                this.columnemail = base.Columns["email"];
                this.columndepartment = base.Columns["department"];
                this.columntitle = base.Columns["title"];
                this.columnmanager = base.Columns["manager"];
                this.columnsite_id = base.Columns["site_id"];
                this.columnlocation_id = base.Columns["location_id"];
                this.columnusrdefdate1 = base.Columns["usrdefdate1"];
                this.columnusrdefdate2 = base.Columns["usrdefdate2"];
                this.columnusrdefdate3 = base.Columns["usrdefdate3"];
                this.columnusrdefdate4 = base.Columns["usrdefdate4"];
                this.columnusrdefdate5 = base.Columns["usrdefdate5"];
                this.columnusrdefnumber1 = base.Columns["usrdefnumber1"];
                this.columnusrdefnumber2 = base.Columns["usrdefnumber2"];
                this.columnusrdefnumber3 = base.Columns["usrdefnumber3"];
                this.columnusrdefnumber4 = base.Columns["usrdefnumber4"];
                this.columnusrdefnumber5 = base.Columns["usrdefnumber5"];
                this.columnusrdeftext1 = base.Columns["usrdeftext1"];
                this.columnusrdeftext2 = base.Columns["usrdeftext2"];
                this.columnusrdeftext3 = base.Columns["usrdeftext3"];
                this.columnusrdeftext4 = base.Columns["usrdeftext4"];
                this.columnusrdeftext5 = base.Columns["usrdeftext5"];
                this.columnusrdeftext6 = base.Columns["usrdeftext6"];
                this.columnusrdeftext7 = base.Columns["usrdeftext7"];
                this.columnusrdeftext8 = base.Columns["usrdeftext8"];
                this.columnusrdeftext9 = base.Columns["usrdeftext9"];
                this.columnusrdeftext10 = base.Columns["usrdeftext10"];
                this.columnupdated_date = base.Columns["updated_date"];
                this.columnrecord_status = base.Columns["record_status"];
                this.columnupdated_id = base.Columns["updated_id"];
                this.columncompany_id = base.Columns["company_id"];
                this.columnrow_id = base.Columns["row_id"];
            }
            
            /// <summary>
            /// Adds the 34 columns in ordinal order. Ordinals follow the order of the Columns.Add
            /// calls, so adding a column in the middle moves every later one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // The id column is an int with no auto-increment set here, so its value comes from
                // whoever fills the row.
                this.columnrecipient_id = new global::System.Data.DataColumn("recipient_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrecipient_id);
                this.columnfirst_name = new global::System.Data.DataColumn("first_name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnfirst_name);
                this.columnlast_name = new global::System.Data.DataColumn("last_name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlast_name);
                this.columnemail = new global::System.Data.DataColumn("email", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnemail);
                this.columndepartment = new global::System.Data.DataColumn("department", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndepartment);
                this.columntitle = new global::System.Data.DataColumn("title", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntitle);
                this.columnmanager = new global::System.Data.DataColumn("manager", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmanager);
                this.columnsite_id = new global::System.Data.DataColumn("site_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsite_id);
                this.columnlocation_id = new global::System.Data.DataColumn("location_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlocation_id);
                // The DateTime columns accept DateTime values or DBNull.
                this.columnusrdefdate1 = new global::System.Data.DataColumn("usrdefdate1", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefdate1);
                this.columnusrdefdate2 = new global::System.Data.DataColumn("usrdefdate2", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefdate2);
                this.columnusrdefdate3 = new global::System.Data.DataColumn("usrdefdate3", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefdate3);
                this.columnusrdefdate4 = new global::System.Data.DataColumn("usrdefdate4", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefdate4);
                this.columnusrdefdate5 = new global::System.Data.DataColumn("usrdefdate5", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefdate5);
                // The decimal type keeps amounts exact; with a float-based type, 0.1 + 0.2 would
                // not equal 0.3.
                this.columnusrdefnumber1 = new global::System.Data.DataColumn("usrdefnumber1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefnumber1);
                this.columnusrdefnumber2 = new global::System.Data.DataColumn("usrdefnumber2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefnumber2);
                this.columnusrdefnumber3 = new global::System.Data.DataColumn("usrdefnumber3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefnumber3);
                this.columnusrdefnumber4 = new global::System.Data.DataColumn("usrdefnumber4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefnumber4);
                this.columnusrdefnumber5 = new global::System.Data.DataColumn("usrdefnumber5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefnumber5);
                // The text columns use string and have no MaxLength set here.
                this.columnusrdeftext1 = new global::System.Data.DataColumn("usrdeftext1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext1);
                this.columnusrdeftext2 = new global::System.Data.DataColumn("usrdeftext2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext2);
                this.columnusrdeftext3 = new global::System.Data.DataColumn("usrdeftext3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext3);
                this.columnusrdeftext4 = new global::System.Data.DataColumn("usrdeftext4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext4);
                this.columnusrdeftext5 = new global::System.Data.DataColumn("usrdeftext5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext5);
                this.columnusrdeftext6 = new global::System.Data.DataColumn("usrdeftext6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext6);
                this.columnusrdeftext7 = new global::System.Data.DataColumn("usrdeftext7", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext7);
                this.columnusrdeftext8 = new global::System.Data.DataColumn("usrdeftext8", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext8);
                this.columnusrdeftext9 = new global::System.Data.DataColumn("usrdeftext9", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext9);
                this.columnusrdeftext10 = new global::System.Data.DataColumn("usrdeftext10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext10);
                // updated_date, record_status, updated_id, company_id and row_id follow the custom
                // columns, at ordinals 29 to 33.
                this.columnupdated_date = new global::System.Data.DataColumn("updated_date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnupdated_date);
                this.columnrecord_status = new global::System.Data.DataColumn("record_status", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrecord_status);
                this.columnupdated_id = new global::System.Data.DataColumn("updated_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnupdated_id);
                this.columncompany_id = new global::System.Data.DataColumn("company_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncompany_id);
                // The Guid row_id is added last, so it is ordinal 33.
                this.columnrow_id = new global::System.Data.DataColumn("row_id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrow_id);
            }
            
            /// <summary>
            /// Makes every row this table creates a recipientRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new recipientRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(recipientRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class signatureDataTable : global::System.Data.TypedTableBase<signatureRow> {
            
            /// <summary>
            /// Holds the signature column, which stores the signature data as a byte array.
            /// </summary>
            private global::System.Data.DataColumn columnsignature;
            
            /// <summary>
            /// signed_by holds a string.
            /// </summary>
            private global::System.Data.DataColumn columnsigned_by;
            
            private global::System.Data.DataColumn columnrecord_status;
            
            private global::System.Data.DataColumn columncompany_id;
            
            private global::System.Data.DataColumn columnrow_id;
            
            /// <summary>
            /// signature_id is the last of the six columns, at ordinal 5.
            /// </summary>
            private global::System.Data.DataColumn columnsignature_id;
            
            /// <summary>
            /// Names the table "signature" and builds its six columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public signatureDataTable() {
                this.TableName = "signature";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Rebinds the six column fields after the base constructor restores the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected signatureDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Returns the byte array column; row[table.signatureColumn] gives a byte[] or DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn signatureColumn {
                get {
                    return this.columnsignature;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn signed_byColumn {
                get {
                    return this.columnsigned_by;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn record_statusColumn {
                get {
                    return this.columnrecord_status;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn company_idColumn {
                get {
                    return this.columncompany_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn row_idColumn {
                get {
                    return this.columnrow_id;
                }
            }
            
            /// <summary>
            /// Returns the int column that the transaction_to_signature link table matches against.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn signature_idColumn {
                get {
                    return this.columnsignature_id;
                }
            }
            
            /// <summary>
            /// Counts every row in Rows, including rows marked Deleted that AcceptChanges has not
            /// yet removed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// The cast to signatureRow holds because NewRowFromBuilder builds every row of this
            /// table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public signatureRow this[int index] {
                get {
                    return ((signatureRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// The row enters the table with RowState Added. Rows.Add throws ArgumentNullException
            /// for null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddsignatureRow(signatureRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Creates a detached signature row; its byte array column starts as DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public signatureRow NewsignatureRow() {
                return ((signatureRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Copies the columns without rows and rebinds the copy's fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                signatureDataTable cln = ((signatureDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new signatureDataTable();
            }
            
            /// <summary>
            /// Rebinds the six fields by name; a column missing under its name leaves its field
            /// null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnsignature = base.Columns["signature"];
                this.columnsigned_by = base.Columns["signed_by"];
                this.columnrecord_status = base.Columns["record_status"];
                this.columncompany_id = base.Columns["company_id"];
                this.columnrow_id = base.Columns["row_id"];
                this.columnsignature_id = base.Columns["signature_id"];
            }
            
            /// <summary>
            /// Adds the columns in order, starting with signature at ordinal 0 and ending with
            /// signature_id at ordinal 5.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // typeof(byte[]) stores the raw bytes; WriteXml writes such a column as base64
                // text.
                this.columnsignature = new global::System.Data.DataColumn("signature", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsignature);
                this.columnsigned_by = new global::System.Data.DataColumn("signed_by", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsigned_by);
                this.columnrecord_status = new global::System.Data.DataColumn("record_status", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrecord_status);
                this.columncompany_id = new global::System.Data.DataColumn("company_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncompany_id);
                this.columnrow_id = new global::System.Data.DataColumn("row_id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrow_id);
                // Unlike most tables here, the id column comes last, so it sits at ordinal 5
                // instead of 0.
                this.columnsignature_id = new global::System.Data.DataColumn("signature_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsignature_id);
            }
            
            /// <summary>
            /// Makes every row of this table a signatureRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new signatureRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(signatureRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class transaction_to_noteDataTable : global::System.Data.TypedTableBase<transaction_to_noteRow> {
            
            /// <summary>
            /// Each row of this table joins one transaction_id to one note_id. The table also has
            /// record_status, company_id and row_id columns.
            /// </summary>
            private global::System.Data.DataColumn columntransaction_id;
            
            /// <summary>
            /// An int id that matches note_id in the notes table.
            /// </summary>
            private global::System.Data.DataColumn columnnote_id;
            
            private global::System.Data.DataColumn columnrecord_status;
            
            private global::System.Data.DataColumn columncompany_id;
            
            private global::System.Data.DataColumn columnrow_id;
            
            /// <summary>
            /// Names the table "transaction_to_note" and builds its five columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transaction_to_noteDataTable() {
                this.TableName = "transaction_to_note";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Restores the table from serialized data and rebinds the five column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected transaction_to_noteDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Returns the int column that names the transaction on each link row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn transaction_idColumn {
                get {
                    return this.columntransaction_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn note_idColumn {
                get {
                    return this.columnnote_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn record_statusColumn {
                get {
                    return this.columnrecord_status;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn company_idColumn {
                get {
                    return this.columncompany_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn row_idColumn {
                get {
                    return this.columnrow_id;
                }
            }
            
            /// <summary>
            /// Counts link rows, including rows marked Deleted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the row at the given index to transaction_to_noteRow. An index outside 0 to
            /// Count - 1 throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transaction_to_noteRow this[int index] {
                get {
                    return ((transaction_to_noteRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Nothing here stops the same transaction and note pair from being added twice, as no
            /// unique constraint is declared in this class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Addtransaction_to_noteRow(transaction_to_noteRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Creates a detached link row whose ids start as DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transaction_to_noteRow Newtransaction_to_noteRow() {
                return ((transaction_to_noteRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Returns an empty copy of the link table with its column fields rebound.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                transaction_to_noteDataTable cln = ((transaction_to_noteDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Keeps clones typed as transaction_to_noteDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new transaction_to_noteDataTable();
            }
            
            /// <summary>
            /// Rebinds the five fields by column name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columntransaction_id = base.Columns["transaction_id"];
                this.columnnote_id = base.Columns["note_id"];
                this.columnrecord_status = base.Columns["record_status"];
                this.columncompany_id = base.Columns["company_id"];
                this.columnrow_id = base.Columns["row_id"];
            }
            
            /// <summary>
            /// Adds transaction_id at ordinal 0 and note_id at ordinal 1, followed by
            /// record_status, company_id and the Guid row_id.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Both id columns are int, matching the int id columns of the tables they join.
                this.columntransaction_id = new global::System.Data.DataColumn("transaction_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntransaction_id);
                this.columnnote_id = new global::System.Data.DataColumn("note_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnote_id);
                this.columnrecord_status = new global::System.Data.DataColumn("record_status", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrecord_status);
                this.columncompany_id = new global::System.Data.DataColumn("company_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncompany_id);
                this.columnrow_id = new global::System.Data.DataColumn("row_id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrow_id);
            }
            
            /// <summary>
            /// Makes every link row a transaction_to_noteRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new transaction_to_noteRow(builder);
            }
            
            /// <summary>
            /// Lets Select results be cast to transaction_to_noteRow[].
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(transaction_to_noteRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class transaction_to_signatureDataTable : global::System.Data.TypedTableBase<transaction_to_signatureRow> {
            
            /// <summary>
            /// Each row joins one transaction_id to one signature_id; the layout mirrors
            /// transaction_to_note.
            /// </summary>
            private global::System.Data.DataColumn columntransaction_id;
            
            /// <summary>
            /// An int id that matches signature_id in the signature table.
            /// </summary>
            private global::System.Data.DataColumn columnsignature_id;
            
            private global::System.Data.DataColumn columnrecord_status;
            
            private global::System.Data.DataColumn columncompany_id;
            
            private global::System.Data.DataColumn columnrow_id;
            
            /// <summary>
            /// Names the table "transaction_to_signature" and builds its five columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transaction_to_signatureDataTable() {
                this.TableName = "transaction_to_signature";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Restores a serialized table and rebinds its column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected transaction_to_signatureDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Returns the transaction id column of the link rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn transaction_idColumn {
                get {
                    return this.columntransaction_id;
                }
            }
            
            /// <summary>
            /// Returns the signature id column of the link rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn signature_idColumn {
                get {
                    return this.columnsignature_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn record_statusColumn {
                get {
                    return this.columnrecord_status;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn company_idColumn {
                get {
                    return this.columncompany_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn row_idColumn {
                get {
                    return this.columnrow_id;
                }
            }
            
            /// <summary>
            /// Counts every link row, including rows marked Deleted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the row at the given index; the index must be at least 0 and below Count.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transaction_to_signatureRow this[int index] {
                get {
                    return ((transaction_to_signatureRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Adds the link row with RowState Added. No unique constraint in this class prevents a
            /// repeated pair.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Addtransaction_to_signatureRow(transaction_to_signatureRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Returns a detached link row with all five columns at DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transaction_to_signatureRow Newtransaction_to_signatureRow() {
                return ((transaction_to_signatureRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Returns an empty copy with the same five columns and rebinds the copy's fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                transaction_to_signatureDataTable cln = ((transaction_to_signatureDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Keeps clones typed as transaction_to_signatureDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new transaction_to_signatureDataTable();
            }
            
            /// <summary>
            /// Rebinds the five fields by column name after Clone or deserialization.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columntransaction_id = base.Columns["transaction_id"];
                this.columnsignature_id = base.Columns["signature_id"];
                this.columnrecord_status = base.Columns["record_status"];
                this.columncompany_id = base.Columns["company_id"];
                this.columnrow_id = base.Columns["row_id"];
            }
            
            /// <summary>
            /// Adds transaction_id, signature_id, record_status, company_id and row_id at ordinals
            /// 0 to 4.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // transaction_id is an int, as in transaction_to_note.
                this.columntransaction_id = new global::System.Data.DataColumn("transaction_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntransaction_id);
                this.columnsignature_id = new global::System.Data.DataColumn("signature_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsignature_id);
                this.columnrecord_status = new global::System.Data.DataColumn("record_status", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrecord_status);
                this.columncompany_id = new global::System.Data.DataColumn("company_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncompany_id);
                this.columnrow_id = new global::System.Data.DataColumn("row_id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrow_id);
            }
            
            /// <summary>
            /// Makes every row of this table a transaction_to_signatureRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new transaction_to_signatureRow(builder);
            }
            
            /// <summary>
            /// Lets Select results be cast to transaction_to_signatureRow[].
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(transaction_to_signatureRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class routeDataTable : global::System.Data.TypedTableBase<routeRow> {
            
            /// <summary>
            /// The route table has five columns and, unlike the link tables, no Guid row_id.
            /// </summary>
            private global::System.Data.DataColumn columnroute_id;
            
            /// <summary>
            /// route_name and route_description are string columns.
            /// </summary>
            private global::System.Data.DataColumn columnroute_name;
            
            private global::System.Data.DataColumn columnroute_description;
            
            private global::System.Data.DataColumn columncompany_id;
            
            private global::System.Data.DataColumn columnrecord_status;
            
            /// <summary>
            /// Names the table "route" and builds its five columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public routeDataTable() {
                this.TableName = "route";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Restores a serialized route table and rebinds its column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected routeDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Returns the int id column of the route table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn route_idColumn {
                get {
                    return this.columnroute_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn route_nameColumn {
                get {
                    return this.columnroute_name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn route_descriptionColumn {
                get {
                    return this.columnroute_description;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn company_idColumn {
                get {
                    return this.columncompany_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn record_statusColumn {
                get {
                    return this.columnrecord_status;
                }
            }
            
            /// <summary>
            /// Counts every route row in Rows, including rows marked Deleted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the row at the given index to routeRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public routeRow this[int index] {
                get {
                    return ((routeRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Adds the row with RowState Added. Adding the same row a second time throws
            /// ArgumentException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddrouteRow(routeRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Returns a detached route row; nothing is added until AddrouteRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public routeRow NewrouteRow() {
                return ((routeRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Returns an empty copy with the same five columns and its fields rebound.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                routeDataTable cln = ((routeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new routeDataTable();
            }
            
            /// <summary>
            /// Rebinds the five route column fields by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnroute_id = base.Columns["route_id"];
                this.columnroute_name = base.Columns["route_name"];
                this.columnroute_description = base.Columns["route_description"];
                this.columncompany_id = base.Columns["company_id"];
                this.columnrecord_status = base.Columns["record_status"];
            }
            
            /// <summary>
            /// Adds route_id, route_name, route_description, company_id and record_status. Here
            /// record_status comes last, at ordinal 4, after company_id.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnroute_id = new global::System.Data.DataColumn("route_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnroute_id);
                this.columnroute_name = new global::System.Data.DataColumn("route_name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnroute_name);
                this.columnroute_description = new global::System.Data.DataColumn("route_description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnroute_description);
                this.columncompany_id = new global::System.Data.DataColumn("company_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncompany_id);
                // record_status closes the column list, so it is ordinal 4.
                this.columnrecord_status = new global::System.Data.DataColumn("record_status", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrecord_status);
            }
            
            /// <summary>
            /// Makes every route row a routeRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new routeRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(routeRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class sitesDataTable : global::System.Data.TypedTableBase<sitesRow> {
            
            /// <summary>
            /// The sites table has 26 columns: id, name and description, then five dates, five
            /// decimals and ten texts, and finally record_status, company_id and update_user_id.
            /// </summary>
            private global::System.Data.DataColumn columnsite_id;
            
            /// <summary>
            /// site_name holds a string.
            /// </summary>
            private global::System.Data.DataColumn columnsite_name;
            
            private global::System.Data.DataColumn columndescription;
            
            /// <summary>
            /// The date columns occupy ordinals 3 to 7.
            /// </summary>
            private global::System.Data.DataColumn columnusrdefdate1;
            
            private global::System.Data.DataColumn columnusrdefdate2;
            
            private global::System.Data.DataColumn columnusrdefdate3;
            
            private global::System.Data.DataColumn columnusrdefdate4;
            
            private global::System.Data.DataColumn columnusrdefdate5;
            
            /// <summary>
            /// The decimal columns occupy ordinals 8 to 12.
            /// </summary>
            private global::System.Data.DataColumn columnusrdefnumber1;
            
            private global::System.Data.DataColumn columnusrdefnumber2;
            
            private global::System.Data.DataColumn columnusrdefnumber3;
            
            private global::System.Data.DataColumn columnusrdefnumber4;
            
            private global::System.Data.DataColumn columnusrdefnumber5;
            
            /// <summary>
            /// The ten text columns occupy ordinals 13 to 22.
            /// </summary>
            private global::System.Data.DataColumn columnusrdeftext1;
            
            private global::System.Data.DataColumn columnusrdeftext2;
            
            private global::System.Data.DataColumn columnusrdeftext3;
            
            private global::System.Data.DataColumn columnusrdeftext4;
            
            private global::System.Data.DataColumn columnusrdeftext5;
            
            private global::System.Data.DataColumn columnusrdeftext6;
            
            private global::System.Data.DataColumn columnusrdeftext7;
            
            private global::System.Data.DataColumn columnusrdeftext8;
            
            private global::System.Data.DataColumn columnusrdeftext9;
            
            private global::System.Data.DataColumn columnusrdeftext10;
            
            private global::System.Data.DataColumn columnrecord_status;
            
            private global::System.Data.DataColumn columncompany_id;
            
            /// <summary>
            /// update_user_id is an int at ordinal 25, the last column. It has no row_id after it.
            /// </summary>
            private global::System.Data.DataColumn columnupdate_user_id;
            
            /// <summary>
            /// Names the table "sites" and builds its 26 columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sitesDataTable() {
                this.TableName = "sites";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Restores a serialized sites table and rebinds all 26 column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected sitesDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Returns the int id column that recipient and location rows refer to through their
            /// site_id values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn site_idColumn {
                get {
                    return this.columnsite_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn site_nameColumn {
                get {
                    return this.columnsite_name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn descriptionColumn {
                get {
                    return this.columndescription;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefdate1Column {
                get {
                    return this.columnusrdefdate1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefdate2Column {
                get {
                    return this.columnusrdefdate2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefdate3Column {
                get {
                    return this.columnusrdefdate3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefdate4Column {
                get {
                    return this.columnusrdefdate4;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefdate5Column {
                get {
                    return this.columnusrdefdate5;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefnumber1Column {
                get {
                    return this.columnusrdefnumber1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefnumber2Column {
                get {
                    return this.columnusrdefnumber2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefnumber3Column {
                get {
                    return this.columnusrdefnumber3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefnumber4Column {
                get {
                    return this.columnusrdefnumber4;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefnumber5Column {
                get {
                    return this.columnusrdefnumber5;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext1Column {
                get {
                    return this.columnusrdeftext1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext2Column {
                get {
                    return this.columnusrdeftext2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext3Column {
                get {
                    return this.columnusrdeftext3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext4Column {
                get {
                    return this.columnusrdeftext4;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext5Column {
                get {
                    return this.columnusrdeftext5;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext6Column {
                get {
                    return this.columnusrdeftext6;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext7Column {
                get {
                    return this.columnusrdeftext7;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext8Column {
                get {
                    return this.columnusrdeftext8;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext9Column {
                get {
                    return this.columnusrdeftext9;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext10Column {
                get {
                    return this.columnusrdeftext10;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn record_statusColumn {
                get {
                    return this.columnrecord_status;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn company_idColumn {
                get {
                    return this.columncompany_id;
                }
            }
            
            /// <summary>
            /// Returns the last sites column, update_user_id.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn update_user_idColumn {
                get {
                    return this.columnupdate_user_id;
                }
            }
            
            /// <summary>
            /// Includes rows marked Deleted, since they stay in Rows until AcceptChanges.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the row at the given index to sitesRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sitesRow this[int index] {
                get {
                    return ((sitesRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Adds the row with RowState Added; a row from another table makes Rows.Add throw
            /// ArgumentException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddsitesRow(sitesRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sitesRow NewsitesRow() {
                return ((sitesRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Copies the 26 columns without rows and rebinds the copy's fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                sitesDataTable cln = ((sitesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new sitesDataTable();
            }
            
            /// <summary>
            /// Rebinds the 26 fields by column name; a missing name leaves its field null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnsite_id = base.Columns["site_id"];
                this.columnsite_name = base.Columns["site_name"];
                this.columndescription = base.Columns["description"];
                this.columnusrdefdate1 = base.Columns["usrdefdate1"];
                this.columnusrdefdate2 = base.Columns["usrdefdate2"];
                this.columnusrdefdate3 = base.Columns["usrdefdate3"];
                this.columnusrdefdate4 = base.Columns["usrdefdate4"];
                this.columnusrdefdate5 = base.Columns["usrdefdate5"];
                this.columnusrdefnumber1 = base.Columns["usrdefnumber1"];
                this.columnusrdefnumber2 = base.Columns["usrdefnumber2"];
                this.columnusrdefnumber3 = base.Columns["usrdefnumber3"];
                this.columnusrdefnumber4 = base.Columns["usrdefnumber4"];
                this.columnusrdefnumber5 = base.Columns["usrdefnumber5"];
                this.columnusrdeftext1 = base.Columns["usrdeftext1"];
                this.columnusrdeftext2 = base.Columns["usrdeftext2"];
                this.columnusrdeftext3 = base.Columns["usrdeftext3"];
                this.columnusrdeftext4 = base.Columns["usrdeftext4"];
                this.columnusrdeftext5 = base.Columns["usrdeftext5"];
                this.columnusrdeftext6 = base.Columns["usrdeftext6"];
                this.columnusrdeftext7 = base.Columns["usrdeftext7"];
                this.columnusrdeftext8 = base.Columns["usrdeftext8"];
                this.columnusrdeftext9 = base.Columns["usrdeftext9"];
                this.columnusrdeftext10 = base.Columns["usrdeftext10"];
                this.columnrecord_status = base.Columns["record_status"];
                this.columncompany_id = base.Columns["company_id"];
                this.columnupdate_user_id = base.Columns["update_user_id"];
            }
            
            /// <summary>
            /// Adds the 26 columns in ordinal order, from site_id at 0 to update_user_id at 25.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // site_id is an int with no auto-increment set here.
                this.columnsite_id = new global::System.Data.DataColumn("site_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsite_id);
                this.columnsite_name = new global::System.Data.DataColumn("site_name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsite_name);
                this.columndescription = new global::System.Data.DataColumn("description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndescription);
                this.columnusrdefdate1 = new global::System.Data.DataColumn("usrdefdate1", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefdate1);
                this.columnusrdefdate2 = new global::System.Data.DataColumn("usrdefdate2", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefdate2);
                this.columnusrdefdate3 = new global::System.Data.DataColumn("usrdefdate3", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefdate3);
                this.columnusrdefdate4 = new global::System.Data.DataColumn("usrdefdate4", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefdate4);
                this.columnusrdefdate5 = new global::System.Data.DataColumn("usrdefdate5", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefdate5);
                this.columnusrdefnumber1 = new global::System.Data.DataColumn("usrdefnumber1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefnumber1);
                this.columnusrdefnumber2 = new global::System.Data.DataColumn("usrdefnumber2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefnumber2);
                this.columnusrdefnumber3 = new global::System.Data.DataColumn("usrdefnumber3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefnumber3);
                this.columnusrdefnumber4 = new global::System.Data.DataColumn("usrdefnumber4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefnumber4);
                this.columnusrdefnumber5 = new global::System.Data.DataColumn("usrdefnumber5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefnumber5);
                this.columnusrdeftext1 = new global::System.Data.DataColumn("usrdeftext1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext1);
                this.columnusrdeftext2 = new global::System.Data.DataColumn("usrdeftext2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext2);
                this.columnusrdeftext3 = new global::System.Data.DataColumn("usrdeftext3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext3);
                this.columnusrdeftext4 = new global::System.Data.DataColumn("usrdeftext4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext4);
                this.columnusrdeftext5 = new global::System.Data.DataColumn("usrdeftext5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext5);
                this.columnusrdeftext6 = new global::System.Data.DataColumn("usrdeftext6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext6);
                this.columnusrdeftext7 = new global::System.Data.DataColumn("usrdeftext7", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext7);
                this.columnusrdeftext8 = new global::System.Data.DataColumn("usrdeftext8", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext8);
                this.columnusrdeftext9 = new global::System.Data.DataColumn("usrdeftext9", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext9);
                this.columnusrdeftext10 = new global::System.Data.DataColumn("usrdeftext10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext10);
                this.columnrecord_status = new global::System.Data.DataColumn("record_status", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrecord_status);
                this.columncompany_id = new global::System.Data.DataColumn("company_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncompany_id);
                // Added last, so update_user_id is ordinal 25.
                this.columnupdate_user_id = new global::System.Data.DataColumn("update_user_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnupdate_user_id);
            }
            
            /// <summary>
            /// Makes every sites row a sitesRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new sitesRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(sitesRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class locationDataTable : global::System.Data.TypedTableBase<locationRow> {
            
            /// <summary>
            /// The location table has 27 columns: five fixed fields, the twenty usrdef columns,
            /// then record_status and company_id.
            /// </summary>
            private global::System.Data.DataColumn columnlocation_id;
            
            /// <summary>
            /// site_id is an int that holds the id of the site a location belongs to; no relation
            /// is declared in this class.
            /// </summary>
            private global::System.Data.DataColumn columnsite_id;
            
            private global::System.Data.DataColumn columndescription;
            
            /// <summary>
            /// code holds a string.
            /// </summary>
            private global::System.Data.DataColumn columncode;
            
            /// <summary>
            /// default_location is a string column, not a bool, so any flag value it carries is
            /// text.
            /// </summary>
            private global::System.Data.DataColumn columndefault_location;
            
            private global::System.Data.DataColumn columnusrdefdate1;
            
            private global::System.Data.DataColumn columnusrdefdate2;
            
            private global::System.Data.DataColumn columnusrdefdate3;
            
            private global::System.Data.DataColumn columnusrdefdate4;
            
            private global::System.Data.DataColumn columnusrdefdate5;
            
            private global::System.Data.DataColumn columnusrdefnumber1;
            
            private global::System.Data.DataColumn columnusrdefnumber2;
            
            private global::System.Data.DataColumn columnusrdefnumber3;
            
            private global::System.Data.DataColumn columnusrdefnumber4;
            
            private global::System.Data.DataColumn columnusrdefnumber5;
            
            private global::System.Data.DataColumn columnusrdeftext1;
            
            private global::System.Data.DataColumn columnusrdeftext2;
            
            private global::System.Data.DataColumn columnusrdeftext3;
            
            private global::System.Data.DataColumn columnusrdeftext4;
            
            private global::System.Data.DataColumn columnusrdeftext5;
            
            private global::System.Data.DataColumn columnusrdeftext6;
            
            private global::System.Data.DataColumn columnusrdeftext7;
            
            private global::System.Data.DataColumn columnusrdeftext8;
            
            private global::System.Data.DataColumn columnusrdeftext9;
            
            private global::System.Data.DataColumn columnusrdeftext10;
            
            private global::System.Data.DataColumn columnrecord_status;
            
            private global::System.Data.DataColumn columncompany_id;
            
            /// <summary>
            /// Names the table "location" and builds its 27 columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public locationDataTable() {
                this.TableName = "location";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Restores a serialized location table and rebinds its column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected locationDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Returns the location id column; recipient rows refer to it through location_id.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn location_idColumn {
                get {
                    return this.columnlocation_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn site_idColumn {
                get {
                    return this.columnsite_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn descriptionColumn {
                get {
                    return this.columndescription;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn codeColumn {
                get {
                    return this.columncode;
                }
            }
            
            /// <summary>
            /// Returns the string column default_location.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn default_locationColumn {
                get {
                    return this.columndefault_location;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefdate1Column {
                get {
                    return this.columnusrdefdate1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefdate2Column {
                get {
                    return this.columnusrdefdate2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefdate3Column {
                get {
                    return this.columnusrdefdate3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefdate4Column {
                get {
                    return this.columnusrdefdate4;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefdate5Column {
                get {
                    return this.columnusrdefdate5;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefnumber1Column {
                get {
                    return this.columnusrdefnumber1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefnumber2Column {
                get {
                    return this.columnusrdefnumber2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefnumber3Column {
                get {
                    return this.columnusrdefnumber3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefnumber4Column {
                get {
                    return this.columnusrdefnumber4;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdefnumber5Column {
                get {
                    return this.columnusrdefnumber5;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext1Column {
                get {
                    return this.columnusrdeftext1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext2Column {
                get {
                    return this.columnusrdeftext2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext3Column {
                get {
                    return this.columnusrdeftext3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext4Column {
                get {
                    return this.columnusrdeftext4;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext5Column {
                get {
                    return this.columnusrdeftext5;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext6Column {
                get {
                    return this.columnusrdeftext6;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext7Column {
                get {
                    return this.columnusrdeftext7;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext8Column {
                get {
                    return this.columnusrdeftext8;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext9Column {
                get {
                    return this.columnusrdeftext9;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn usrdeftext10Column {
                get {
                    return this.columnusrdeftext10;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn record_statusColumn {
                get {
                    return this.columnrecord_status;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn company_idColumn {
                get {
                    return this.columncompany_id;
                }
            }
            
            /// <summary>
            /// Counts every location row, including rows marked Deleted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the row at the given index to locationRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public locationRow this[int index] {
                get {
                    return ((locationRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Adds the row with RowState Added; Rows.Add throws ArgumentNullException for null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddlocationRow(locationRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Returns a detached location row with every column at DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public locationRow NewlocationRow() {
                return ((locationRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Copies the 27 columns without rows and rebinds the copy's fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                locationDataTable cln = ((locationDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new locationDataTable();
            }
            
            /// <summary>
            /// Rebinds the 27 fields by name after Clone or deserialization.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnlocation_id = base.Columns["location_id"];
                this.columnsite_id = base.Columns["site_id"];
                this.columndescription = base.Columns["description"];
                this.columncode = base.Columns["code"];
                this.columndefault_location = base.Columns["default_location"];
                this.columnusrdefdate1 = base.Columns["usrdefdate1"];
                this.columnusrdefdate2 = base.Columns["usrdefdate2"];
                this.columnusrdefdate3 = base.Columns["usrdefdate3"];
                this.columnusrdefdate4 = base.Columns["usrdefdate4"];
                this.columnusrdefdate5 = base.Columns["usrdefdate5"];
                this.columnusrdefnumber1 = base.Columns["usrdefnumber1"];
                this.columnusrdefnumber2 = base.Columns["usrdefnumber2"];
                this.columnusrdefnumber3 = base.Columns["usrdefnumber3"];
                this.columnusrdefnumber4 = base.Columns["usrdefnumber4"];
                this.columnusrdefnumber5 = base.Columns["usrdefnumber5"];
                this.columnusrdeftext1 = base.Columns["usrdeftext1"];
                this.columnusrdeftext2 = base.Columns["usrdeftext2"];
                this.columnusrdeftext3 = base.Columns["usrdeftext3"];
                this.columnusrdeftext4 = base.Columns["usrdeftext4"];
                this.columnusrdeftext5 = base.Columns["usrdeftext5"];
                this.columnusrdeftext6 = base.Columns["usrdeftext6"];
                this.columnusrdeftext7 = base.Columns["usrdeftext7"];
                this.columnusrdeftext8 = base.Columns["usrdeftext8"];
                this.columnusrdeftext9 = base.Columns["usrdeftext9"];
                this.columnusrdeftext10 = base.Columns["usrdeftext10"];
                this.columnrecord_status = base.Columns["record_status"];
                this.columncompany_id = base.Columns["company_id"];
            }
            
            /// <summary>
            /// Adds location_id, site_id, description, code and default_location at ordinals 0 to
            /// 4. The usrdef columns follow at 5 to 24, then record_status and company_id.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnlocation_id = new global::System.Data.DataColumn("location_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlocation_id);
                this.columnsite_id = new global::System.Data.DataColumn("site_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsite_id);
                this.columndescription = new global::System.Data.DataColumn("description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndescription);
                this.columncode = new global::System.Data.DataColumn("code", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncode);
                // typeof(string) stores default_location as text, so a value such as "1" is kept
                // as a string and not converted.
                this.columndefault_location = new global::System.Data.DataColumn("default_location", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndefault_location);
                this.columnusrdefdate1 = new global::System.Data.DataColumn("usrdefdate1", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefdate1);
                this.columnusrdefdate2 = new global::System.Data.DataColumn("usrdefdate2", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefdate2);
                this.columnusrdefdate3 = new global::System.Data.DataColumn("usrdefdate3", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefdate3);
                this.columnusrdefdate4 = new global::System.Data.DataColumn("usrdefdate4", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefdate4);
                this.columnusrdefdate5 = new global::System.Data.DataColumn("usrdefdate5", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefdate5);
                this.columnusrdefnumber1 = new global::System.Data.DataColumn("usrdefnumber1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefnumber1);
                this.columnusrdefnumber2 = new global::System.Data.DataColumn("usrdefnumber2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefnumber2);
                this.columnusrdefnumber3 = new global::System.Data.DataColumn("usrdefnumber3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefnumber3);
                this.columnusrdefnumber4 = new global::System.Data.DataColumn("usrdefnumber4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefnumber4);
                this.columnusrdefnumber5 = new global::System.Data.DataColumn("usrdefnumber5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdefnumber5);
                this.columnusrdeftext1 = new global::System.Data.DataColumn("usrdeftext1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext1);
                this.columnusrdeftext2 = new global::System.Data.DataColumn("usrdeftext2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext2);
                this.columnusrdeftext3 = new global::System.Data.DataColumn("usrdeftext3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext3);
                this.columnusrdeftext4 = new global::System.Data.DataColumn("usrdeftext4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext4);
                this.columnusrdeftext5 = new global::System.Data.DataColumn("usrdeftext5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext5);
                this.columnusrdeftext6 = new global::System.Data.DataColumn("usrdeftext6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext6);
                this.columnusrdeftext7 = new global::System.Data.DataColumn("usrdeftext7", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext7);
                this.columnusrdeftext8 = new global::System.Data.DataColumn("usrdeftext8", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext8);
                this.columnusrdeftext9 = new global::System.Data.DataColumn("usrdeftext9", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext9);
                this.columnusrdeftext10 = new global::System.Data.DataColumn("usrdeftext10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusrdeftext10);
                this.columnrecord_status = new global::System.Data.DataColumn("record_status", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrecord_status);
                // company_id is added last, at ordinal 26; the location table has no row_id
                // column.
                this.columncompany_id = new global::System.Data.DataColumn("company_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncompany_id);
            }
            
            /// <summary>
            /// Makes every location row a locationRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new locationRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(locationRow);
            }
        }
        
        public partial class transactionsDataTable {
            
            /// <summary>
            /// Column fields of the transactions table, one per column name, from company_id to
            /// user_id.
            /// </summary>
            private global::System.Data.DataColumn columncompany_id;
            
            private global::System.Data.DataColumn columndate_acquired;
            
            private global::System.Data.DataColumn columnentry_date;
            
            private global::System.Data.DataColumn columnlocation_id;
            
            /// <summary>
            /// package_id is the column that ties a transaction to a package.
            /// </summary>
            private global::System.Data.DataColumn columnpackage_id;
            
            private global::System.Data.DataColumn columnprint_label_no;
            
            private global::System.Data.DataColumn columnrecipient_id;
            
            private global::System.Data.DataColumn columnrecord_source;
            
            private global::System.Data.DataColumn columnrecord_status;
            
            private global::System.Data.DataColumn columnroute_id;
            
            /// <summary>
            /// row_id holds the transaction row's Guid column.
            /// </summary>
            private global::System.Data.DataColumn columnrow_id;
            
            private global::System.Data.DataColumn columnsite_id;
            
            private global::System.Data.DataColumn columntrans_date;
            
            private global::System.Data.DataColumn columntrans_type;
            
            private global::System.Data.DataColumn columntransaction_id;
            
            private global::System.Data.DataColumn columnuser_id;
            
            private transactionsRowChangeEventHandler az;
            
            private transactionsRowChangeEventHandler ba;
            
            private transactionsRowChangeEventHandler bb;
            
            private transactionsRowChangeEventHandler bc;
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class notesRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The notes table that owns this row, stored as notesDataTable so its column fields
            /// can be reached without casting.
            /// </summary>
            private notesDataTable tablenotes;
            
            /// <summary>
            /// Called only by notesDataTable.NewRowFromBuilder; it is internal, so callers create
            /// rows through NewnotesRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal notesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Table is already set by the base constructor, so the cast here sees the table
                // the builder came from.
                this.tablenotes = ((notesDataTable)(this.Table));
            }
        }
        
        public partial class transactionsRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The transactions table that owns this row, kept with its typed class so its column
            /// fields can be reached without a cast.
            /// </summary>
            private transactionsDataTable tabletransactions;
            
            /// <summary>
            /// The DataTable builds this row through its row builder; it is internal, so callers
            /// get rows from the table rather than with new.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal transactionsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast holds because the row is built for a transactionsDataTable; the field
                // is set once and never changes.
                this.tabletransactions = ((transactionsDataTable)(this.Table));
            }
        }
    }
}
