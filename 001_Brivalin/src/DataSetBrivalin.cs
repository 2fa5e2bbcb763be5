using System;
using System.Data;

namespace Brivalin
{
	/// <summary>
	/// Typed data set for the list of I/O points exported as XML: one table, Punkt, with the
	/// string columns Oznaczenie, Adres and Opis.
	/// </summary>
	public class DataSetBrivalin : DataSet
	{
		private PunktDataTable tablePunkt;

		public DataSetBrivalin()
		{
			DataSetName = "DataSetBrivalin";
			tablePunkt = new PunktDataTable();
			Tables.Add(tablePunkt);
		}

		public PunktDataTable Punkt
		{
			get
			{
				return tablePunkt;
			}
		}

		/// <summary>
		/// The Punkt table; its rows are PunktRow.
		/// </summary>
		public class PunktDataTable : DataTable
		{
			public PunktDataTable() : base("Punkt")
			{
				Columns.Add("Oznaczenie", typeof(string));
				Columns.Add("Adres", typeof(string));
				Columns.Add("Opis", typeof(string));
			}

			public PunktRow NewPunktRow()
			{
				return (PunktRow)NewRow();
			}

			public void AddPunktRow(PunktRow row)
			{
				Rows.Add(row);
			}

			protected override Type GetRowType()
			{
				return typeof(PunktRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new PunktRow(builder);
			}
		}

		/// <summary>
		/// One row of the Punkt table.
		/// </summary>
		public class PunktRow : DataRow
		{
			internal PunktRow(DataRowBuilder rb) : base(rb)
			{
			}
		}
	}
}
