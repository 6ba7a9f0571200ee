using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace Quasario.Designer.Controls
{
	/// <summary>
	/// A utility class that hold all color and font settings for the app.
	/// </summary>
	public class Scheme
	{
		/// <summary>
		/// These fonts are shared for the life of the app and never disposed here, so users must
		/// not dispose them.
		/// </summary>
		public static readonly Font HeaderLargeFont = new Font( "Arial", 12, FontStyle.Bold ) ;
		public static readonly Font HeaderSmallFont = new Font( "Arial", 12, FontStyle.Regular ) ;
		public static readonly Font HeaderTabFont = new Font( "Arial", 10, FontStyle.Regular );
		public static readonly Font SubHeaderFont = new Font( "Microsoft Sans Serif", 8.25f, FontStyle.Regular ) ;
		/// <summary>
		/// These heights also set the extent of the header and subheader gradient brushes.
		/// </summary>
		public static readonly int SubHeaderHeight = 23 ;
		public static readonly int HeaderHeight = 23 ;

		/// <summary>
		/// Static field initializers, including the null brush fields declared below, run before
		/// this body. The brushes built here are therefore not reset, and the properties are never
		/// null on first read.
		/// </summary>
		static Scheme()
		{
			// The arguments are, in order: header top, header bottom, subheader top and subheader
			// bottom.
			Scheme.CalcColors( Color.FromArgb( 89, 135, 214 ), Color.FromArgb(   0,  45, 150 ), Color.FromArgb( 203, 225, 252 ), Color.FromArgb( 125, 165, 224 ) );
		}

		private static Brush m_headerTextBrush = null;
		private static Brush m_headerDarkBrush = null;
		private static Brush m_headerLightBrush = null;
		private static Brush m_paneDarkBrush = null;
		private static Brush m_paneLightBrush = null;
		private static Brush m_headerBrush = null;
		private static Brush m_subHeaderBrush = null;
		private static Brush m_subHeaderTextBrush = null;
		private static Brush m_selectedSubHeaderTabBrush = null;

		/// <summary>
		/// These stay Empty until the static constructor calls CalcColors.
		/// </summary>
		private static Color m_headerLightColor = Color.Empty;
		private static Color m_headerDarkColor = Color.Empty;
		private static Color m_paneLightColor = Color.Empty;
		private static Color m_paneDarkColor = Color.Empty;

		/// <summary>
		/// Calculate the colors and brushes of the headers and subheaders from the given colors.
		/// </summary>
		/// <param name="headerLight">The color of the top of the header</param>
		/// <param name="headerDark">The color of the bottom of the header</param>
		/// <param name="subHeaderLight">The color of the top of the subheader</param>
		/// <param name="subHeaderDark">The color of the bottom of the subheader</param>
		public static void CalcColors( Color headerLight, Color headerDark, Color subHeaderLight, Color subHeaderDark  )
		{
			// The old brushes are disposed before new ones are made, so re-theming does not leak
			// GDI handles. Any brush a caller kept from an earlier call becomes unusable, so read
			// the properties again after calling this.
			if( m_headerTextBrush != null )
				m_headerTextBrush.Dispose();
			if( m_headerDarkBrush != null )
				m_headerDarkBrush.Dispose();
			if( m_headerLightBrush != null )
				m_headerLightBrush.Dispose();
			if( m_paneDarkBrush != null )
				m_paneDarkBrush.Dispose();
			if( m_paneLightBrush != null )
				m_paneLightBrush.Dispose();
			if( m_headerBrush != null )
				m_headerBrush.Dispose();
			if( m_subHeaderBrush != null )
				m_subHeaderBrush.Dispose();
			if( m_subHeaderTextBrush != null )
				m_subHeaderTextBrush.Dispose();
			if( m_selectedSubHeaderTabBrush != null )
				m_selectedSubHeaderTabBrush.Dispose();


			// The colours are stored first because the brushes below read them back through the
			// properties.
			m_headerLightColor = headerLight ;
			m_headerDarkColor = headerDark ;
			m_paneLightColor = subHeaderLight ;
			m_paneDarkColor = subHeaderDark ;

			m_headerTextBrush = new SolidBrush( HeaderTextColor );
			m_headerDarkBrush = new SolidBrush( HeaderDarkColor ) ;
			m_headerLightBrush = new SolidBrush( HeaderLightColor ) ;
			m_paneDarkBrush = new SolidBrush( PaneDarkColor );
			m_paneLightBrush = new SolidBrush( PaneLightColor ) ;
			m_subHeaderTextBrush = new SolidBrush( SubHeaderTextColor );
			// The gradient runs from y 0 to SubHeaderHeight (23) and repeats beyond it under the
			// default tiling. A fill from y 0 to 23 gets one full light-to-dark sweep. The width
			// of 10 has no effect in vertical mode.
			m_subHeaderBrush = new LinearGradientBrush( new Rectangle( 0,0,10, SubHeaderHeight ), PaneLightColor, PaneDarkColor, LinearGradientMode.Vertical ) ;
			m_headerBrush = new LinearGradientBrush( new Rectangle( 0, 0, 10, HeaderHeight ), HeaderLightColor, HeaderDarkColor, LinearGradientMode.Vertical ) ;
			m_selectedSubHeaderTabBrush = new SolidBrush( ControlPaint.LightLight( PaneLightColor ) ) ;
		}

		/// <summary>
		/// The color of the top of the header
		/// </summary>
		public static Color HeaderLightColor { get { return m_headerLightColor ; } }

		/// <summary>
		/// The color of the bottom of the header
		/// </summary>
		public static Color HeaderDarkColor { get { return m_headerDarkColor ; } }

		/// <summary>
		/// The color of the text in the header
		/// </summary>
		public static Color HeaderTextColor { get { return Color.White ; } }

		/// <summary>
		/// The color of the text on the subheader
		/// </summary>
		public static Color SubHeaderTextColor { get { return Color.Black ; } }

		/// <summary>
		/// The color of the top of the subheader
		/// </summary>
		public static Color PaneLightColor { get { return m_paneLightColor ; } }

		/// <summary>
		/// The color of the bottom of the subheader
		/// </summary>
		public static Color PaneDarkColor { get { return m_paneDarkColor ; } }

		/// <summary>
		/// The color of panels and such in the program
		/// </summary>
		public static Color BorderColor { get { return m_headerDarkColor ; } }

		/// <summary>
		/// the header text color brush
		/// </summary>
		public static Brush HeaderTextBrush { get { return m_headerTextBrush ; } }

		/// <summary>
		/// The header dark color brush
		/// </summary>
		public static Brush HeaderDarkBrush { get { return m_headerDarkBrush ; } }

		/// <summary>
		/// the header light color brush
		/// </summary>
		public static Brush HeaderLightBrush { get { return m_headerLightBrush ; } }

		/// <summary>
		/// the pane dark color brush
		/// </summary>
		public static Brush PaneDarkBrush { get { return m_paneDarkBrush ; } }

		/// <summary>
		/// the pane light color brush
		/// </summary>
		public static Brush PaneLightBrush { get { return m_paneLightBrush ; } }

		/// <summary>
		/// the subheader brush
		/// </summary>
		public static Brush SubHeaderBrush { get { return m_subHeaderBrush ; } }

		/// <summary>
		/// the subheader text color brush
		/// </summary>
		public static Brush SubHeaderTextBrush { get { return m_subHeaderTextBrush ; } }

		/// <summary>
		/// the header background brush
		/// </summary>
		public static Brush HeaderBrush { get { return m_headerBrush ; } }

		/// <summary>
		/// the color of selected tabs in the subheader panel
		/// </summary>
		public static Brush SelectedSubHeaderTabBrush { get { return m_selectedSubHeaderTabBrush ; } }
	}
}
