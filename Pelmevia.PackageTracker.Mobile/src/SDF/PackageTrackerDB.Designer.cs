namespace Pelmevia.PackageTracker.Mobile.SDF {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("PackageTrackerDB")]
    public partial class PackageTrackerDB : global::System.Data.DataSet {
        #region transactionsDataTable
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class transactionsDataTable : global::System.Data.TypedTableBase<transactionsRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transactionsDataTable() {
                this.TableName = "transactions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal transactionsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn transaction_idColumn {
                get {
                    return this.columntransaction_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn package_idColumn {
                get {
                    return this.columnpackage_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn route_idColumn {
                get {
                    return this.columnroute_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn user_idColumn {
                get {
                    return this.columnuser_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn trans_typeColumn {
                get {
                    return this.columntrans_type;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn entry_dateColumn {
                get {
                    return this.columnentry_date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn trans_dateColumn {
                get {
                    return this.columntrans_date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn date_acquiredColumn {
                get {
                    return this.columndate_acquired;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn print_label_noColumn {
                get {
                    return this.columnprint_label_no;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn record_sourceColumn {
                get {
                    return this.columnrecord_source;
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn recipient_idColumn {
                get {
                    return this.columnrecipient_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transactionsRow this[int index] {
                get {
                    return ((transactionsRow)(this.Rows[index]));
                }
            }
            
            public event transactionsRowChangeEventHandler transactionsRowChanging {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.az += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.az -= value;
                }
            }
            
            public event transactionsRowChangeEventHandler transactionsRowChanged {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ba += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ba -= value;
                }
            }
            
            public event transactionsRowChangeEventHandler transactionsRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.bb += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.bb -= value;
                }
            }
            
            public event transactionsRowChangeEventHandler transactionsRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.bc += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.bc -= value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtransactionsRow(transactionsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transactionsRow AddtransactionsRow(int transaction_id, int package_id, int route_id, int user_id, int trans_type, System.DateTime entry_date, System.DateTime trans_date, System.DateTime date_acquired, int print_label_no, string record_source, int site_id, int location_id, short record_status, int company_id, System.Guid row_id, int recipient_id) {
                transactionsRow rowtransactionsRow = ((transactionsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        transaction_id,
                        package_id,
                        route_id,
                        user_id,
                        trans_type,
                        entry_date,
                        trans_date,
                        date_acquired,
                        print_label_no,
                        record_source,
                        site_id,
                        location_id,
                        record_status,
                        company_id,
                        row_id,
                        recipient_id};
                rowtransactionsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtransactionsRow);
                return rowtransactionsRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transactionsRow FindBytransaction_id(int transaction_id) {
                return ((transactionsRow)(this.Rows.Find(new object[] {
                            transaction_id})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                transactionsDataTable cln = ((transactionsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new transactionsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columntransaction_id = base.Columns["transaction_id"];
                this.columnpackage_id = base.Columns["package_id"];
                this.columnroute_id = base.Columns["route_id"];
                this.columnuser_id = base.Columns["user_id"];
                this.columntrans_type = base.Columns["trans_type"];
                this.columnentry_date = base.Columns["entry_date"];
                this.columntrans_date = base.Columns["trans_date"];
                this.columndate_acquired = base.Columns["date_acquired"];
                this.columnprint_label_no = base.Columns["print_label_no"];
                this.columnrecord_source = base.Columns["record_source"];
                this.columnsite_id = base.Columns["site_id"];
                this.columnlocation_id = base.Columns["location_id"];
                this.columnrecord_status = base.Columns["record_status"];
                this.columncompany_id = base.Columns["company_id"];
                this.columnrow_id = base.Columns["row_id"];
                this.columnrecipient_id = base.Columns["recipient_id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columntransaction_id = new global::System.Data.DataColumn("transaction_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntransaction_id);
                this.columnpackage_id = new global::System.Data.DataColumn("package_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpackage_id);
                this.columnroute_id = new global::System.Data.DataColumn("route_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnroute_id);
                this.columnuser_id = new global::System.Data.DataColumn("user_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnuser_id);
                this.columntrans_type = new global::System.Data.DataColumn("trans_type", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntrans_type);
                this.columnentry_date = new global::System.Data.DataColumn("entry_date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnentry_date);
                this.columntrans_date = new global::System.Data.DataColumn("trans_date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntrans_date);
                this.columndate_acquired = new global::System.Data.DataColumn("date_acquired", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndate_acquired);
                this.columnprint_label_no = new global::System.Data.DataColumn("print_label_no", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnprint_label_no);
                this.columnrecord_source = new global::System.Data.DataColumn("record_source", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrecord_source);
                this.columnsite_id = new global::System.Data.DataColumn("site_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsite_id);
                this.columnlocation_id = new global::System.Data.DataColumn("location_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlocation_id);
                this.columnrecord_status = new global::System.Data.DataColumn("record_status", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrecord_status);
                this.columncompany_id = new global::System.Data.DataColumn("company_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncompany_id);
                this.columnrow_id = new global::System.Data.DataColumn("row_id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrow_id);
                this.columnrecipient_id = new global::System.Data.DataColumn("recipient_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrecipient_id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columntransaction_id}, true));
                this.columntransaction_id.AllowDBNull = false;
                this.columntransaction_id.Unique = true;
                this.columnpackage_id.AllowDBNull = false;
                this.columntrans_type.AllowDBNull = false;
                this.columnrecord_source.MaxLength = 30;
                this.columnrecord_status.AllowDBNull = false;
                this.columncompany_id.AllowDBNull = false;
                this.columnrow_id.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public transactionsRow NewtransactionsRow() {
                return ((transactionsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new transactionsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(transactionsRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ba != null)) {
                    this.ba(this, new transactionsRowChangeEvent(((transactionsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.az != null)) {
                    this.az(this, new transactionsRowChangeEvent(((transactionsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.bc != null)) {
                    this.bc(this, new transactionsRowChangeEvent(((transactionsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.bb != null)) {
                    this.bb(this, new transactionsRowChangeEvent(((transactionsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetransactionsRow(transactionsRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                PackageTrackerDB ds = new PackageTrackerDB();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "transactionsDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        #endregion
        
        #region packageDataTable
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class packageDataTable : global::System.Data.TypedTableBase<packageRow> {
            private global::System.Data.DataColumn columnpackage_id;
            
            private global::System.Data.DataColumn columntrack_number;
            
            private global::System.Data.DataColumn columndescription;
            
            private global::System.Data.DataColumn columncarrier_id;
            
            private global::System.Data.DataColumn columnlocation_id;
            
            private global::System.Data.DataColumn columnroute_id;
            
            private global::System.Data.DataColumn columnrecipient_id;
            
            private global::System.Data.DataColumn columnprocessor_id;
            
            private global::System.Data.DataColumn columnsender;
            
            private global::System.Data.DataColumn columnemailed;
            
            private global::System.Data.DataColumn columnpackage_status_id;
            
            private global::System.Data.DataColumn columndate_updated;
            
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
            
            private global::System.Data.DataColumn columnsite_id;
            
            private global::System.Data.DataColumn columnrecord_status;
            
            private global::System.Data.DataColumn columncompany_id;
            
            private global::System.Data.DataColumn columnrow_id;

            private packageRowChangeEventHandler bd;

            private packageRowChangeEventHandler be;

            private packageRowChangeEventHandler bf;

            private packageRowChangeEventHandler bg;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public packageDataTable() {
                this.TableName = "package";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal packageDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn package_idColumn {
                get {
                    return this.columnpackage_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn track_numberColumn {
                get {
                    return this.columntrack_number;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn descriptionColumn {
                get {
                    return this.columndescription;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn carrier_idColumn {
                get {
                    return this.columncarrier_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn location_idColumn {
                get {
                    return this.columnlocation_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn route_idColumn {
                get {
                    return this.columnroute_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn recipient_idColumn {
                get {
                    return this.columnrecipient_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn processor_idColumn {
                get {
                    return this.columnprocessor_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn senderColumn {
                get {
                    return this.columnsender;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn emailedColumn {
                get {
                    return this.columnemailed;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn package_status_idColumn {
                get {
                    return this.columnpackage_status_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn date_updatedColumn {
                get {
                    return this.columndate_updated;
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
            public global::System.Data.DataColumn site_idColumn {
                get {
                    return this.columnsite_id;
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public packageRow this[int index] {
                get {
                    return ((packageRow)(this.Rows[index]));
                }
            }
            
            public event packageRowChangeEventHandler packageRowChanging {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.bd += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.bd -= value;
                }
            }
            
            public event packageRowChangeEventHandler packageRowChanged {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.be += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.be -= value;
                }
            }
            
            public event packageRowChangeEventHandler packageRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.bf += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.bf -= value;
                }
            }
            
            public event packageRowChangeEventHandler packageRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.bg += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.bg -= value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddpackageRow(packageRow row) {
                this.Rows.Add(row);
            }
        }
        #endregion
    }
}
