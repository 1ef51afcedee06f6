/*
 * Holds one node of a tree as ID, parent ID, type, name and description, copied from a DataRow. A
 * row can come straight from the caller, or BRepozenveTro.GetRow can supply it for a TreeList
 * alone or for a TreeList and one of its nodes. Errors while reading are logged rather than
 * thrown, so a TreeItem can come out partly filled.
 */
using System;
using System.Data;
using ZalriLor;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace BReport
{
	public partial class TreeItem
	{
		/// <summary>
		/// Only two numeric values exist, so a group and a folder both read back as 0.
		/// </summary>
		public enum Types : int
		{
			Group = 0,
			Item = 1,
			// Names the main window uses for a folder of the tree: it opens a new sub-folder or a
			// new report/job under a node of type RT (frmMain.Runs.cs RefreshTaskTree, OpenSelectedTreeItem).
			Folder = Group,
			RT = Group
		}

		private int _ID;

		private string _Name;

		private int _ParentID;

		private string _Description;

		private Types _Type;

		/// <summary>
		/// Column names that LoadRowValues reads; they must match the columns of the source table.
		/// </summary>
		private string _f_ID = "ID";

		private string _f_ParentID = "ParentId";

		private string _f_Type = "Type";

		private string _f_Description = "Description";

		private string _f_Name = "Name";

		public TreeItem()
		{
		}

		public TreeItem(TreeList treeList, TreeListNode node)
		{
			try
			{
				// A null row leaves every field at its default, with ID 0 and a null Name.
				DataRow dataRow = BRepozenveTro.GetRow(treeList, node);
				if (dataRow != null)
				{
					LoadRowValues(dataRow);
				}
			}
			catch (Exception projectError)
			{
				Module1.LogError(projectError);
			}
		}

		public TreeItem(TreeList treeList)
		{
			try
			{
				DataRow dataRow = BRepozenveTro.GetRow(treeList);
				if (dataRow != null)
				{
					LoadRowValues(dataRow);
				}
			}
			catch (Exception projectError)
			{
				Module1.LogError(projectError);
			}
		}

		public TreeItem(DataRow row)
		{
			LoadRowValues(row);
		}

		private void LoadRowValues(DataRow row)
		{
			try
			{
				// Fields are set in this order, so if one conversion fails, the earlier fields
				// keep their values and the later ones stay default; for example, a DBNull in Type
				// leaves Name and Description null.
				ID = Convert.ToInt32(row[_f_ID]);
				ParentID = Convert.ToInt32(row[_f_ParentID]);
				// Any integer is accepted by the cast, so a stored 5 gives a Types value with no
				// name.
				Type = (Types)Convert.ToInt32(row[_f_Type]);
				Name = Convert.ToString(row[_f_Name]);
				Description = Convert.ToString(row[_f_Description]);
			}
			catch (Exception projectError)
			{
				Module1.LogError(projectError);
			}
		}

		public int ID
		{
			get
			{
				return _ID;
			}
			set
			{
				_ID = value;
			}
		}

		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}

		public int ParentID
		{
			get
			{
				return _ParentID;
			}
			set
			{
				_ParentID = value;
			}
		}

		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				_Description = value;
			}
		}

		public Types Type
		{
			get
			{
				return _Type;
			}
			set
			{
				_Type = value;
			}
		}
	}
}
