#pragma warning disable 1591

namespace Pelmevia.PackageTracker.Mobile.SDF {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PackageTrackerDB : global::System.Data.DataSet {
        public partial class packageDataTable : global::System.Data.TypedTableBase<packageRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public packageRow AddpackageRow(int package_id, string track_number, string description, int carrier_id, int location_id, int route_id, int recipient_id, int processor_id, string sender, bool emailed, int package_status_id, System.DateTime date_updated, System.DateTime usrdefdate1, System.DateTime usrdefdate2, System.DateTime usrdefdate3, System.DateTime usrdefdate4, System.DateTime usrdefdate5, decimal usrdefnumber1, decimal usrdefnumber2, decimal usrdefnumber3, decimal usrdefnumber4, decimal usrdefnumber5, string usrdeftext1, string usrdeftext2, string usrdeftext3, string usrdeftext4, string usrdeftext5, string usrdeftext6, string usrdeftext7, string usrdeftext8, string usrdeftext9, string usrdeftext10, int site_id, short record_status, int company_id, System.Guid row_id) {
                packageRow rowpackageRow = ((packageRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        package_id,
                        track_number,
                        description,
                        carrier_id,
                        location_id,
                        route_id,
                        recipient_id,
                        processor_id,
                        sender,
                        emailed,
                        package_status_id,
                        date_updated,
                        usrdefdate1,
                        usrdefdate2,
                        usrdefdate3,
                        usrdefdate4,
                        usrdefdate5,
                        usrdefnumber1,
                        usrdefnumber2,
                        usrdefnumber3,
                        usrdefnumber4,
                        usrdefnumber5,
                        usrdeftext1,
                        usrdeftext2,
                        usrdeftext3,
                        usrdeftext4,
                        usrdeftext5,
                        usrdeftext6,
                        usrdeftext7,
                        usrdeftext8,
                        usrdeftext9,
                        usrdeftext10,
                        site_id,
                        record_status,
                        company_id,
                        row_id};
                rowpackageRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowpackageRow);
                return rowpackageRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public packageRow FindBypackage_id(int package_id) {
                return ((packageRow)(this.Rows.Find(new object[] {
                            package_id})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                packageDataTable cln = ((packageDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new packageDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnpackage_id = base.Columns["package_id"];
                this.columntrack_number = base.Columns["track_number"];
                this.columndescription = base.Columns["description"];
                this.columncarrier_id = base.Columns["carrier_id"];
                this.columnlocation_id = base.Columns["location_id"];
                this.columnroute_id = base.Columns["route_id"];
                this.columnrecipient_id = base.Columns["recipient_id"];
                this.columnprocessor_id = base.Columns["processor_id"];
                this.columnsender = base.Columns["sender"];
                this.columnemailed = base.Columns["emailed"];
                this.columnpackage_status_id = base.Columns["package_status_id"];
                this.columndate_updated = base.Columns["date_updated"];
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
                this.columnsite_id = base.Columns["site_id"];
                this.columnrecord_status = base.Columns["record_status"];
                this.columncompany_id = base.Columns["company_id"];
                this.columnrow_id = base.Columns["row_id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnpackage_id = new global::System.Data.DataColumn("package_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpackage_id);
                this.columntrack_number = new global::System.Data.DataColumn("track_number", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntrack_number);
                this.columndescription = new global::System.Data.DataColumn("description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndescription);
                this.columncarrier_id = new global::System.Data.DataColumn("carrier_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncarrier_id);
                this.columnlocation_id = new global::System.Data.DataColumn("location_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlocation_id);
                this.columnroute_id = new global::System.Data.DataColumn("route_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnroute_id);
                this.columnrecipient_id = new global::System.Data.DataColumn("recipient_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrecipient_id);
                this.columnprocessor_id = new global::System.Data.DataColumn("processor_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnprocessor_id);
                this.columnsender = new global::System.Data.DataColumn("sender", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsender);
                this.columnemailed = new global::System.Data.DataColumn("emailed", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnemailed);
                this.columnpackage_status_id = new global::System.Data.DataColumn("package_status_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpackage_status_id);
                this.columndate_updated = new global::System.Data.DataColumn("date_updated", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndate_updated);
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
                this.columnsite_id = new global::System.Data.DataColumn("site_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsite_id);
                this.columnrecord_status = new global::System.Data.DataColumn("record_status", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrecord_status);
                this.columncompany_id = new global::System.Data.DataColumn("company_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncompany_id);
                this.columnrow_id = new global::System.Data.DataColumn("row_id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrow_id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnpackage_id}, true));
                this.columnpackage_id.AllowDBNull = false;
                this.columnpackage_id.Unique = true;
                this.columntrack_number.AllowDBNull = false;
                this.columntrack_number.MaxLength = 50;
                this.columndescription.MaxLength = 4000;
                this.columnprocessor_id.AllowDBNull = false;
                this.columnsender.MaxLength = 255;
                this.columnpackage_status_id.AllowDBNull = false;
                this.columnusrdeftext1.MaxLength = 100;
                this.columnusrdeftext2.MaxLength = 100;
                this.columnusrdeftext3.MaxLength = 100;
                this.columnusrdeftext4.MaxLength = 100;
                this.columnusrdeftext5.MaxLength = 100;
                this.columnusrdeftext6.MaxLength = 100;
                this.columnusrdeftext7.MaxLength = 100;
                this.columnusrdeftext8.MaxLength = 100;
                this.columnusrdeftext9.MaxLength = 100;
                this.columnusrdeftext10.MaxLength = 100;
                this.columnrecord_status.AllowDBNull = false;
                this.columncompany_id.AllowDBNull = false;
                this.columnrow_id.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public packageRow NewpackageRow() {
                return ((packageRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new packageRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(packageRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.be != null)) {
                    this.be(this, new packageRowChangeEvent(((packageRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.bd != null)) {
                    this.bd(this, new packageRowChangeEvent(((packageRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.bg != null)) {
                    this.bg(this, new packageRowChangeEvent(((packageRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.bf != null)) {
                    this.bf(this, new packageRowChangeEvent(((packageRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovepackageRow(packageRow row) {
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
                attribute2.FixedValue = "packageDataTable";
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
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class package_pictureDataTable : global::System.Data.TypedTableBase<package_pictureRow> {
            
            private global::System.Data.DataColumn columnpicture_id;
            
            private global::System.Data.DataColumn columnpicture;
            
            private global::System.Data.DataColumn columnpackage_id;
            
            private global::System.Data.DataColumn columnpicture_position;
            
            private global::System.Data.DataColumn columnfilename;
            
            private global::System.Data.DataColumn columnrecord_status;
            
            private global::System.Data.DataColumn columncompany_id;
            
            private global::System.Data.DataColumn columnrow_id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public package_pictureDataTable() {
                this.TableName = "package_picture";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal package_pictureDataTable(global::System.Data.DataTable table) {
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
            public global::System.Data.DataColumn picture_idColumn {
                get {
                    return this.columnpicture_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pictureColumn {
                get {
                    return this.columnpicture;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn package_idColumn {
                get {
                    return this.columnpackage_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn picture_positionColumn {
                get {
                    return this.columnpicture_position;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn filenameColumn {
                get {
                    return this.columnfilename;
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
            public package_pictureRow this[int index] {
                get {
                    return ((package_pictureRow)(this.Rows[index]));
                }
            }
            
            public event package_pictureRowChangeEventHandler package_pictureRowChanging;
            
            public event package_pictureRowChangeEventHandler package_pictureRowChanged;
            
            public event package_pictureRowChangeEventHandler package_pictureRowDeleting;
            
            public event package_pictureRowChangeEventHandler package_pictureRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Addpackage_pictureRow(package_pictureRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public package_pictureRow Addpackage_pictureRow(int picture_id, byte[] picture, int package_id, int picture_position, string filename, short record_status, int company_id, System.Guid row_id) {
                package_pictureRow rowpackage_pictureRow = ((package_pictureRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        picture_id,
                        picture,
                        package_id,
                        picture_position,
                        filename,
                        record_status,
                        company_id,
                        row_id};
                rowpackage_pictureRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowpackage_pictureRow);
                return rowpackage_pictureRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public package_pictureRow FindBypicture_id(int picture_id) {
                return ((package_pictureRow)(this.Rows.Find(new object[] {
                            picture_id})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                package_pictureDataTable cln = ((package_pictureDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new package_pictureDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnpicture_id = base.Columns["picture_id"];
                this.columnpicture = base.Columns["picture"];
                this.columnpackage_id = base.Columns["package_id"];
                this.columnpicture_position = base.Columns["picture_position"];
                this.columnfilename = base.Columns["filename"];
                this.columnrecord_status = base.Columns["record_status"];
                this.columncompany_id = base.Columns["company_id"];
                this.columnrow_id = base.Columns["row_id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnpicture_id = new global::System.Data.DataColumn("picture_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpicture_id);
                this.columnpicture = new global::System.Data.DataColumn("picture", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpicture);
                this.columnpackage_id = new global::System.Data.DataColumn("package_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpackage_id);
                this.columnpicture_position = new global::System.Data.DataColumn("picture_position", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpicture_position);
                this.columnfilename = new global::System.Data.DataColumn("filename", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnfilename);
                this.columnrecord_status = new global::System.Data.DataColumn("record_status", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrecord_status);
                this.columncompany_id = new global::System.Data.DataColumn("company_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncompany_id);
                this.columnrow_id = new global::System.Data.DataColumn("row_id", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrow_id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnpicture_id}, true));
                this.columnpicture_id.AllowDBNull = false;
                this.columnpicture_id.Unique = true;
                this.columnpackage_id.AllowDBNull = false;
                this.columnpicture_position.AllowDBNull = false;
                this.columnfilename.MaxLength = 255;
                this.columnrecord_status.AllowDBNull = false;
                this.columncompany_id.AllowDBNull = false;
                this.columnrow_id.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public package_pictureRow Newpackage_pictureRow() {
                return ((package_pictureRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new package_pictureRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(package_pictureRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.package_pictureRowChanged != null)) {
                    this.package_pictureRowChanged(this, new package_pictureRowChangeEvent(((package_pictureRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.package_pictureRowChanging != null)) {
                    this.package_pictureRowChanging(this, new package_pictureRowChangeEvent(((package_pictureRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.package_pictureRowDeleted != null)) {
                    this.package_pictureRowDeleted(this, new package_pictureRowChangeEvent(((package_pictureRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.package_pictureRowDeleting != null)) {
                    this.package_pictureRowDeleting(this, new package_pictureRowChangeEvent(((package_pictureRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Removepackage_pictureRow(package_pictureRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
