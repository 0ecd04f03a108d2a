using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Perception.ZENLELIX.ColorPicker
{
	/// <summary>
	/// Summary description for ColorsListBox.
	/// </summary>
	public class ColorsListBox : System.Windows.Forms.ListBox
	{
		private System.ComponentModel.Container components = null;

		public ColorsListBox()
			: base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set through the base property, which the override below forces to OwnerDrawFixed.
			this.DrawMode = DrawMode.OwnerDrawFixed;
		}

		//
		// The DrawMode must be ALWAYS OwnerDrawFixed !
		//
		[Browsable(false)]
		public new DrawMode DrawMode
		{
			get { return DrawMode.OwnerDrawFixed ; }
			set { base.DrawMode = DrawMode.OwnerDrawFixed ; }
		}

		/// <summary>
		/// Hidden from the designer so items are not serialized; every item must be a Color,
		/// because drawing and selection cast to it.
		/// </summary>
		[ BrowsableAttribute(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden) ]
		public new ListBox.ObjectCollection Items
		{ 
			get { return base.Items; }
		}

		[Category("Behavior")]
		[Description("Event fired when user selects a color")]
		public event ColorSelectedEventHandler ColorSelected ;

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem (e);
			
			// Nothing to paint.
			//
			if (e.Index < 0)
				return ;

			e.DrawBackground();
			
			// The swatch is 1.5 item heights wide; ItemHeight 13 gives 19 pixels.
			Rectangle rectColor = new Rectangle(e.Bounds.Left+3, e.Bounds.Top+2, ItemHeight*3/2, e.Bounds.Height-5) ;

			Color iColor = (Color)Items[e.Index] ;
			using ( Brush brushColor = new SolidBrush(iColor) )
			{
				e.Graphics.FillRectangle(brushColor, rectColor);
			}

			// The border is drawn only on unselected rows.
			if ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
			{
				using ( Pen penItemRectangle = new Pen( e.ForeColor ) )
				{
					e.Graphics.DrawRectangle(penItemRectangle, rectColor);
				}
			}

			using ( Brush brushItem = new SolidBrush( e.ForeColor ) )
			{
				e.Graphics.DrawString(iColor.Name, Font, brushItem, rectColor.Right + 2, e.Bounds.Top);
			}

			e.DrawFocusRectangle();
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);

			OnColorSelect() ;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Enter selects the highlighted colour, as a click does, and is marked handled before
			// the base call.
			if (e.KeyChar == '\r')	// i.e : user pressed Enter key
			{
				OnColorSelect();
				e.Handled = true ;
			}

			base.OnKeyPress (e);
		}

		private void OnColorSelect()
		{
			// Raise the event only if someone handles it
			//
			if ( ColorSelected != null && SelectedItem != null )
				ColorSelected( this, new ColorSelectedEventArgs( (Color)SelectedItem ) ) ;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
