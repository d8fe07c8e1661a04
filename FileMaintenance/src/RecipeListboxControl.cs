using System;
using System.Windows.Forms;

namespace FileMaintenance
	{
	/// <summary>
	/// The recipe list box. The designer makes it owner drawn, so it draws each item's text itself,
	/// highlighted while selected.
	/// </summary>
	public class RecipeListboxControl : ListBox
		{
		protected override void OnDrawItem(DrawItemEventArgs e)
			{
			e.DrawBackground();
			// Index is -1 when an empty list is drawn.
			if (e.Index >= 0 && e.Index < this.Items.Count)
				{
				TextRenderer.DrawText(e.Graphics, this.GetItemText(this.Items[e.Index]), e.Font, e.Bounds, e.ForeColor,
					TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
				}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
			}
		}
	}
