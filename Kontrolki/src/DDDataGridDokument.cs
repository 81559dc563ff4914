/*
 * Data grid subclass that adds only a toolbox icon to the base grid.
 */
using System.Windows.Forms;
using System.Drawing;
using DB = System.Data;

namespace Kontrolki
{
	[ToolboxBitmap(typeof(System.Windows.Forms.DataGrid))]
	public class DDDataGridDokument : DgDataGrid
	{
		public DDDataGridDokument() {}
	}
}
