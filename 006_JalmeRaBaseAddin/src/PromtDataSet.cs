using System;
using System.Data;

namespace JalmeRa.BaseAddin
{
	/// <summary>
	/// The engine's translation directions and their templates as data: one row per direction (its id
	/// and name) and one row per template (its id, which is its name, the direction id and the name).
	/// </summary>
	public class PromtDataSet : DataSet
	{
		public PromtDataSet()
		{
			DataSetName = "PromtDataSet";
			Directions = new DirectionsDataTable();
			Templates = new TemplatesDataTable();
			Tables.Add(Directions);
			Tables.Add(Templates);
		}

		public DirectionsDataTable Directions { get; private set; }

		public TemplatesDataTable Templates { get; private set; }

		public class DirectionsDataTable : DataTable
		{
			public DirectionsDataTable() : base("Directions")
			{
				Columns.Add("id", typeof(int));
				Columns.Add("name", typeof(string));
			}

			public DirectionsRow AddDirectionsRow(int id, string name)
			{
				DirectionsRow row = (DirectionsRow)NewRow();
				row.ItemArray = new object[] { id, name };
				Rows.Add(row);
				return row;
			}

			protected override Type GetRowType()
			{
				return typeof(DirectionsRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new DirectionsRow(builder);
			}
		}

		public class DirectionsRow : DataRow
		{
			internal DirectionsRow(DataRowBuilder builder) : base(builder)
			{
			}

			public int id
			{
				get { return (int)this["id"]; }
			}
		}

		public class TemplatesDataTable : DataTable
		{
			public TemplatesDataTable() : base("Templates")
			{
				Columns.Add("id", typeof(string));
				Columns.Add("dirId", typeof(int));
				Columns.Add("name", typeof(string));
			}

			public DataRow AddTemplatesRow(string id, int dirId, string name)
			{
				DataRow row = NewRow();
				row.ItemArray = new object[] { id, dirId, name };
				Rows.Add(row);
				return row;
			}
		}
	}
}
