using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Imaging;
using System.Threading;
using System.Runtime.InteropServices;

namespace HAL9000
{
	public partial class FormMain : Form
	{
		private System.Windows.Forms.Timer timer;
		private MenuItem menuItemAbout;
		private MenuItem menuItemDivider1;
		private MenuItem menuItemExit;
		private ContextMenu contextMenu;

		[DllImport( "aygshell.dll" )]
		private static extern bool SHFullScreen( IntPtr hWnd, uint dwState );

		[DllImport( "coredll.dll" )]
		private static extern IntPtr GetCapture();

		[DllImport("coredll")]
		private static extern bool MoveWindow(
			IntPtr hWnd, // window handle
			int X,       // horizontal position
			int Y,       // vertical position
			int nWidth,  // width
			int nHeight, // height
			bool bRepaint   // repaint flag
			);

		public FormMain()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			ResourceManager manager = new ResourceManager( typeof( FormMain ) );

			this.timer = new System.Windows.Forms.Timer();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemAbout = new MenuItem();
			this.menuItemDivider1 = new MenuItem();
			this.menuItemExit = new MenuItem();

			// timer
			this.timer.Enabled = true;
			this.timer.Interval = defaultMaxDelay * 1000;
			this.timer.Tick += new EventHandler( timer_Tick );

			// contextMenu
			this.contextMenu.MenuItems.Add( this.menuItemAbout );
			this.contextMenu.MenuItems.Add( this.menuItemDivider1 );
			this.contextMenu.MenuItems.Add( this.menuItemExit );

			// menuItemAbout
			this.menuItemAbout.Text = "About...";
			this.menuItemAbout.Click += new EventHandler( menuItemAbout_Click );

			// menuItemDivider1
			this.menuItemDivider1.Text = "-";

			// menuItemExit
			this.menuItemExit.Text = "Exit";
			this.menuItemExit.Click += new EventHandler( menuItemExit_Click );

			// FormMain
			this.FormBorderStyle = FormBorderStyle.None;
			this.BackColor = Color.Black;
			this.ClientSize = new System.Drawing.Size( 194, 242 );
			this.ContextMenu = this.contextMenu;
			this.ControlBox = false;
			this.Icon = ( Icon )manager.GetObject( "$this.Icon" );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "HAL9000";
			this.WindowState = FormWindowState.Maximized;
			this.Click += new EventHandler( FormMain_Click );
			this.Load += new EventHandler( FormMain_Load );
			this.Paint += new System.Windows.Forms.PaintEventHandler( FormMain_Paint );
		}

		static void Main()
		{
			Application.Run( new FormMain() );
		}
	}
}
