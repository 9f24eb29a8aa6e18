using System;
using System.Globalization;
using System.Windows.Forms;
using ElroBex.CAD;
using ElroBex.Geom;

namespace ElroBex.UI
{
	/// <summary>
	/// A grid of points, one row each with X, Y and Z, and a Bulge column when ShowBulge is set
	/// before loading.
	/// </summary>
	public class PointGrid : DataGridView
	{
		public bool ShowBulge;

		public PointGrid()
		{
			AllowUserToAddRows = true;
			AllowUserToDeleteRows = true;
			AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		}

		private void _AddColumns()
		{
			Rows.Clear();
			Columns.Clear();
			Columns.Add("X", "X");
			Columns.Add("Y", "Y");
			Columns.Add("Z", "Z");
			if (ShowBulge)
			{
				Columns.Add("Bulge", "Bulge");
			}
		}

		public void LoadGrid(Point3FArray points)
		{
			_AddColumns();
			foreach (Point3F p in points)
			{
				Rows.Add(_Text(p.X), _Text(p.Y), _Text(p.Z));
			}
		}

		public void LoadGrid(PolylineItemList items)
		{
			_AddColumns();
			foreach (PolylineItem item in items)
			{
				Rows.Add(_Text(item.Point.X), _Text(item.Point.Y), _Text(item.Point.Z), _Text(item.Bulge));
			}
		}

		public void ReadGrid(Point3FArray points)
		{
			foreach (DataGridViewRow row in Rows)
			{
				if (!row.IsNewRow)
				{
					points.Add(new Point3F(_Value(row, 0), _Value(row, 1), _Value(row, 2)));
				}
			}
		}

		public void ReadGrid(PolylineItemList items)
		{
			foreach (DataGridViewRow row in Rows)
			{
				if (!row.IsNewRow)
				{
					items.Add(new PolylineItem(_Value(row, 0), _Value(row, 1), _Value(row, 2), ShowBulge ? _Value(row, 3) : 0.0));
				}
			}
		}

		private static string _Text(double v)
		{
			return v.ToString(CultureInfo.InvariantCulture);
		}

		private static double _Value(DataGridViewRow row, int column)
		{
			object v = row.Cells[column].Value;
			double d;
			return v != null && double.TryParse(v.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0.0;
		}
	}
}
