using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace GALVEVEL
{

    [Serializable]
    [DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [ToolboxItem(true)]
    [System.Xml.Serialization.XmlSchemaProvider("GetTypedDataSetSchema")]
    [System.Xml.Serialization.XmlRoot("ThemeDataSet")]
    [System.ComponentModel.Design.HelpKeyword("vs.data.DataSet")]
    public class ThemeDataSet : DataSet
    {
        #region <Declarations>

        private ThemeTableDataTable tableThemeTable;
        private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;

        #endregion

        #region <Constructors>

        [System.Diagnostics.DebuggerNonUserCode]
        public ThemeDataSet()
        {
            this.BeginInit();
            this.InitClass();
            CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected ThemeDataSet(SerializationInfo info, StreamingContext context)
            : base(info, context, false)
        {
            if (this.IsBinarySerialized(info, context))
            {
                this.InitVars(false);
                CollectionChangeEventHandler binaryHandler = new CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += binaryHandler;
                this.Relations.CollectionChanged += binaryHandler;
                return;
            }

            string schemaText = (string)info.GetValue("XmlSchema", typeof(string));

            if (this.DetermineSchemaSerializationMode(info, context) == SchemaSerializationMode.IncludeSchema)
            {
                DataSet schemaSet = new DataSet();
                XmlTextReader schemaReader = new XmlTextReader(new StringReader(schemaText));
                schemaReader.XmlResolver = null;
                schemaSet.ReadXmlSchema(schemaReader);

                if (schemaSet.Tables["ThemeTable"] != null)
                {
                    base.Tables.Add(new ThemeTableDataTable(schemaSet.Tables["ThemeTable"]));
                }

                this.DataSetName = schemaSet.DataSetName;
                this.Prefix = schemaSet.Prefix;
                this.Namespace = schemaSet.Namespace;
                this.Locale = schemaSet.Locale;
                this.CaseSensitive = schemaSet.CaseSensitive;
                this.EnforceConstraints = schemaSet.EnforceConstraints;
                this.Merge(schemaSet, false, MissingSchemaAction.Add);
                this.InitVars();
            }
            else
            {
                XmlTextReader schemaReader = new XmlTextReader(new StringReader(schemaText));
                schemaReader.XmlResolver = null;
                this.ReadXmlSchema(schemaReader);
            }

            this.GetSerializationData(info, context);
            CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }

        #endregion

        #region <Properties>

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [System.Diagnostics.DebuggerNonUserCode]
        public ThemeTableDataTable ThemeTable
        {
            get { return this.tableThemeTable; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override SchemaSerializationMode SchemaSerializationMode
        {
            get { return this._schemaSerializationMode; }
            set { this._schemaSerializationMode = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.Diagnostics.DebuggerNonUserCode]
        public new DataTableCollection Tables
        {
            get { return base.Tables; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataRelationCollection Relations
        {
            get { return base.Relations; }
        }

        #endregion

        #region <Methods>

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeDerivedDataSet()
        {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override DataSet Clone()
        {
            ThemeDataSet copy = (ThemeDataSet)base.Clone();
            copy.InitVars();
            copy.SchemaSerializationMode = this.SchemaSerializationMode;
            return copy;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override bool ShouldSerializeTables()
        {
            return false;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override bool ShouldSerializeRelations()
        {
            return false;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void ReadXmlSerializable(XmlReader reader)
        {
            if (this.DetermineSchemaSerializationMode(reader) == SchemaSerializationMode.IncludeSchema)
            {
                this.Reset();
                DataSet loadedSet = new DataSet();
                loadedSet.ReadXml(reader);

                if (loadedSet.Tables["ThemeTable"] != null)
                {
                    base.Tables.Add(new ThemeTableDataTable(loadedSet.Tables["ThemeTable"]));
                }

                this.DataSetName = loadedSet.DataSetName;
                this.Prefix = loadedSet.Prefix;
                this.Namespace = loadedSet.Namespace;
                this.Locale = loadedSet.Locale;
                this.CaseSensitive = loadedSet.CaseSensitive;
                this.EnforceConstraints = loadedSet.EnforceConstraints;
                this.Merge(loadedSet, false, MissingSchemaAction.Add);
                this.InitVars();
            }
            else
            {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override XmlSchema GetSchemaSerializable()
        {
            MemoryStream schemaStream = new MemoryStream();
            this.WriteXmlSchema(new XmlTextWriter(schemaStream, null));
            schemaStream.Position = 0;
            return XmlSchema.Read(new XmlTextReader(schemaStream), null);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        internal void InitVars()
        {
            this.InitVars(true);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        internal void InitVars(bool initTable)
        {
            this.tableThemeTable = (ThemeTableDataTable)base.Tables["ThemeTable"];

            if (initTable == true && this.tableThemeTable != null)
            {
                this.tableThemeTable.InitVars();
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        private void InitClass()
        {
            this.DataSetName = "ThemeDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/ThemeDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.tableThemeTable = new ThemeTableDataTable();
            base.Tables.Add(this.tableThemeTable);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        private bool ShouldSerializeThemeTable()
        {
            return false;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        private void SchemaChanged(object sender, CollectionChangeEventArgs e)
        {
            if (e.Action == CollectionChangeAction.Remove)
            {
                this.InitVars();
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs)
        {
            ThemeDataSet dataSet = new ThemeDataSet();
            XmlSchemaComplexType type = new XmlSchemaComplexType();
            XmlSchemaSequence sequence = new XmlSchemaSequence();
            XmlSchemaAny any = new XmlSchemaAny();
            any.Namespace = dataSet.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;

            XmlSchema dataSetSchema = dataSet.GetSchemaSerializable();

            if (xs.Contains(dataSetSchema.TargetNamespace))
            {
                MemoryStream ownStream = new MemoryStream();
                MemoryStream otherStream = new MemoryStream();

                try
                {
                    dataSetSchema.Write(ownStream);

                    foreach (XmlSchema existingSchema in xs.Schemas(dataSetSchema.TargetNamespace))
                    {
                        otherStream.SetLength(0);
                        existingSchema.Write(otherStream);

                        if (ownStream.Length == otherStream.Length)
                        {
                            ownStream.Position = 0;
                            otherStream.Position = 0;

                            while (ownStream.Position != ownStream.Length
                                   && ownStream.ReadByte() == otherStream.ReadByte())
                            {
                            }

                            if (ownStream.Position == ownStream.Length)
                            {
                                // identical schema already registered.
                                return type;
                            }
                        }
                    }
                }
                finally
                {
                    if (ownStream != null)
                    {
                        ownStream.Close();
                    }
                    if (otherStream != null)
                    {
                        otherStream.Close();
                    }
                }
            }

            xs.Add(dataSetSchema);
            return type;
        }

        #endregion

        public delegate void ThemeTableRowChangeEventHandler(object sender, ThemeTableRowChangeEvent e);

        #region <ThemeTableDataTable>

        [Serializable]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [System.Xml.Serialization.XmlSchemaProvider("GetTypedTableSchema")]
        public class ThemeTableDataTable : DataTable, IEnumerable
        {
            private DataColumn columnID;
            private DataColumn columnMID;
            private DataColumn columnCode;
            private DataColumn columnDescription;

            [System.Diagnostics.DebuggerNonUserCode]
            public ThemeTableDataTable()
            {
                this.TableName = "ThemeTable";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [System.Diagnostics.DebuggerNonUserCode]
            internal ThemeTableDataTable(DataTable table)
            {
                this.TableName = table.TableName;

                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    this.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    this.Namespace = table.Namespace;
                }

                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            protected ThemeTableDataTable(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                this.InitVars();
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public DataColumn IDColumn
            {
                get { return this.columnID; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public DataColumn MIDColumn
            {
                get { return this.columnMID; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public DataColumn CodeColumn
            {
                get { return this.columnCode; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public DataColumn DescriptionColumn
            {
                get { return this.columnDescription; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [Browsable(false)]
            public int Count
            {
                get { return this.Rows.Count; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public ThemeTableRow this[int index]
            {
                get { return (ThemeTableRow)this.Rows[index]; }
            }

            public event ThemeTableRowChangeEventHandler ThemeTableRowChanging;

            public event ThemeTableRowChangeEventHandler ThemeTableRowChanged;

            public event ThemeTableRowChangeEventHandler ThemeTableRowDeleting;

            public event ThemeTableRowChangeEventHandler ThemeTableRowDeleted;

            [System.Diagnostics.DebuggerNonUserCode]
            public void AddThemeTableRow(ThemeTableRow row)
            {
                this.Rows.Add(row);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public ThemeTableRow AddThemeTableRow(int ID, int MID, string Code, string Description)
            {
                ThemeTableRow newRow = (ThemeTableRow)this.NewRow();
                newRow.ItemArray = new object[] { ID, MID, Code, Description };
                this.Rows.Add(newRow);
                return newRow;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public ThemeTableRow FindByID(int ID)
            {
                return (ThemeTableRow)this.Rows.Find(new object[] { ID });
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public override DataTable Clone()
            {
                ThemeTableDataTable copy = (ThemeTableDataTable)base.Clone();
                copy.InitVars();
                return copy;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            protected override DataTable CreateInstance()
            {
                return new ThemeTableDataTable();
            }

            [System.Diagnostics.DebuggerNonUserCode]
            internal void InitVars()
            {
                this.columnID = this.Columns["ID"];
                this.columnMID = this.Columns["MID"];
                this.columnCode = this.Columns["Code"];
                this.columnDescription = this.Columns["Description"];
            }

            [System.Diagnostics.DebuggerNonUserCode]
            private void InitClass()
            {
                this.columnID = new DataColumn("ID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnID);
                this.columnMID = new DataColumn("MID", typeof(int), null, MappingType.Element);
                this.Columns.Add(this.columnMID);
                this.columnCode = new DataColumn("Code", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnCode);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                this.Columns.Add(this.columnDescription);

                this.Constraints.Add(new UniqueConstraint("ThemeTableKey1", new DataColumn[] { this.columnID }, true));

                this.columnID.AllowDBNull = false;
                this.columnID.Unique = true;
                this.columnCode.DefaultValue = "''";
                this.columnDescription.DefaultValue = "''";
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public ThemeTableRow NewThemeTableRow()
            {
                return (ThemeTableRow)this.NewRow();
            }

            [System.Diagnostics.DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ThemeTableRow(builder);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            protected override Type GetRowType()
            {
                return typeof(ThemeTableRow);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);

                if (this.ThemeTableRowChanged != null)
                {
                    this.ThemeTableRowChanged(this, new ThemeTableRowChangeEvent((ThemeTableRow)e.Row, e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);

                if (this.ThemeTableRowChanging != null)
                {
                    this.ThemeTableRowChanging(this, new ThemeTableRowChangeEvent((ThemeTableRow)e.Row, e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);

                if (this.ThemeTableRowDeleted != null)
                {
                    this.ThemeTableRowDeleted(this, new ThemeTableRowChangeEvent((ThemeTableRow)e.Row, e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);

                if (this.ThemeTableRowDeleting != null)
                {
                    this.ThemeTableRowDeleting(this, new ThemeTableRowChangeEvent((ThemeTableRow)e.Row, e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public void RemoveThemeTableRow(ThemeTableRow row)
            {
                this.Rows.Remove(row);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
            {
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                XmlSchemaSequence sequence = new XmlSchemaSequence();
                ThemeDataSet dataSet = new ThemeDataSet();

                XmlSchemaAny anySchema = new XmlSchemaAny();
                anySchema.Namespace = "http://www.w3.org/2001/XMLSchema";
                anySchema.MinOccurs = 0;
                anySchema.MaxOccurs = decimal.MaxValue;
                anySchema.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(anySchema);

                XmlSchemaAny anyDiffgram = new XmlSchemaAny();
                anyDiffgram.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                anyDiffgram.MinOccurs = 1;
                anyDiffgram.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(anyDiffgram);

                XmlSchemaAttribute namespaceAttribute = new XmlSchemaAttribute();
                namespaceAttribute.Name = "namespace";
                namespaceAttribute.FixedValue = dataSet.Namespace;
                type.Attributes.Add(namespaceAttribute);

                XmlSchemaAttribute tableTypeAttribute = new XmlSchemaAttribute();
                tableTypeAttribute.Name = "tableTypeName";
                tableTypeAttribute.FixedValue = "ThemeTableDataTable";
                type.Attributes.Add(tableTypeAttribute);

                type.Particle = sequence;

                XmlSchema dataSetSchema = dataSet.GetSchemaSerializable();

                if (xs.Contains(dataSetSchema.TargetNamespace))
                {
                    MemoryStream ownStream = new MemoryStream();
                    MemoryStream otherStream = new MemoryStream();

                    try
                    {
                        dataSetSchema.Write(ownStream);

                        foreach (XmlSchema existingSchema in xs.Schemas(dataSetSchema.TargetNamespace))
                        {
                            otherStream.SetLength(0);
                            existingSchema.Write(otherStream);

                            if (ownStream.Length == otherStream.Length)
                            {
                                ownStream.Position = 0;
                                otherStream.Position = 0;

                                while (ownStream.Position != ownStream.Length
                                       && ownStream.ReadByte() == otherStream.ReadByte())
                                {
                                }

                                if (ownStream.Position == ownStream.Length)
                                {
                                    // identical schema already registered.
                                    return type;
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (ownStream != null)
                        {
                            ownStream.Close();
                        }
                        if (otherStream != null)
                        {
                            otherStream.Close();
                        }
                    }
                }

                xs.Add(dataSetSchema);
                return type;
            }
        }

        #endregion

        #region <ThemeTableRow>

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ThemeTableRow : DataRow
        {
            private ThemeTableDataTable tableThemeTable;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ThemeTableRow(DataRowBuilder rb)
                : base(rb)
            {
                this.tableThemeTable = (ThemeTableDataTable)this.Table;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public int ID
            {
                get { return (int)this[this.tableThemeTable.IDColumn]; }
                set { this[this.tableThemeTable.IDColumn] = value; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public int MID
            {
                get
                {
                    try
                    {
                        return (int)this[this.tableThemeTable.MIDColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'MID' in table 'ThemeTable' is DBNull.", e);
                    }
                }
                set { this[this.tableThemeTable.MIDColumn] = value; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public string Code
            {
                get
                {
                    try
                    {
                        return (string)this[this.tableThemeTable.CodeColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'Code' in table 'ThemeTable' is DBNull.", e);
                    }
                }
                set { this[this.tableThemeTable.CodeColumn] = value; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public string Description
            {
                get
                {
                    try
                    {
                        return (string)this[this.tableThemeTable.DescriptionColumn];
                    }
                    catch (InvalidCastException e)
                    {
                        throw new StrongTypingException("The value for column 'Description' in table 'ThemeTable' is DBNull.", e);
                    }
                }
                set { this[this.tableThemeTable.DescriptionColumn] = value; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public bool IsMIDNull()
            {
                return this.IsNull(this.tableThemeTable.MIDColumn);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public void SetMIDNull()
            {
                this[this.tableThemeTable.MIDColumn] = Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public bool IsCodeNull()
            {
                return this.IsNull(this.tableThemeTable.CodeColumn);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public void SetCodeNull()
            {
                this[this.tableThemeTable.CodeColumn] = Convert.DBNull;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public bool IsDescriptionNull()
            {
                return this.IsNull(this.tableThemeTable.DescriptionColumn);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public void SetDescriptionNull()
            {
                this[this.tableThemeTable.DescriptionColumn] = Convert.DBNull;
            }
        }

        #endregion

        #region <ThemeTableRowChangeEvent>

        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ThemeTableRowChangeEvent : EventArgs
        {
            private ThemeTableRow eventRow;
            private DataRowAction eventAction;

            [System.Diagnostics.DebuggerNonUserCode]
            public ThemeTableRowChangeEvent(ThemeTableRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public ThemeTableRow Row
            {
                get { return this.eventRow; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public DataRowAction Action
            {
                get { return this.eventAction; }
            }
        }

        #endregion
    }
}
