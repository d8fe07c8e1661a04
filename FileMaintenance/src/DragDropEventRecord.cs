using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using CoreRecords;

namespace FileMaintenance
	{
	/// <summary>
	/// What a drag between the list boxes carries: the list it started from and the one it is
	/// dropped on, move or copy, which mouse button dragged, and the dragged records.
	/// </summary>
	public class DragDropEventRecord
		{
		public Control SourceControl { get; set; }
		public Control DestControl { get; set; }
		public bool MoveOperation { get; set; }
		public bool RightMouseButton { get; set; }
		public List<Recipe> SourceRecipes { get; set; }
		public List<Ingredient> SourceIngredients { get; set; }

		public DragDropEventRecord(ListBox sourceControl)
			{
			this.SourceControl = sourceControl;
			}

		/// <summary>
		/// The record as text: the source list's name, Move or Copy, then the dragged names, all
		/// separated by ';'.
		/// </summary>
		public string SerializeToString()
			{
			IEnumerable items = (IEnumerable)this.SourceRecipes ?? (IEnumerable)this.SourceIngredients ?? new object[0];
			return this.SourceControl.Name + ";" + (this.MoveOperation ? "Move" : "Copy") + ";" + String.Join(";", items.Cast<object>());
			}
		}
	}
