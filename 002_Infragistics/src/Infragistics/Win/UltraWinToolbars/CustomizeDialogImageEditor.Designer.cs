using System;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	public class CustomizeDialogImageEditor : System.Windows.Forms.Form
	{

		private const string RectangleMenuToolKey = "Rectangle Types";
		private const string EllipseMenuToolKey = "Ellipse Types";

		private const string ToolCaptionPrefix = "CustomizeImg_Tool_";
		private const string ToolCategoryPrefix = "CustomizeImg_Category_";

		//Form overrides dispose to clean up the component list.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		private UltraToolbarsManager tbmImageEditor;
		private System.Windows.Forms.Panel Form1_Fill_Panel;
		private Infragistics.Win.UltraImageEditor.UltraImageEditor imgEditor;
		private System.Windows.Forms.SaveFileDialog saveFileDlg;
		private System.Windows.Forms.PictureBox picPreview;
		private Infragistics.Win.UltraImageEditor.ColorSelector colorPalette;
		private Infragistics.Win.UltraWinStatusBar.UltraStatusBar sbMain;
		private System.Windows.Forms.Panel pnlPalette;
		private System.Windows.Forms.Panel pnlColorIndicator;
		private Infragistics.Win.UltraImageEditor.SelectedColorIndicator colorIndicator;
		private UltraToolbarsDockArea _CustomizeDialogImageEditor_Toolbars_Dock_Area_Left;
		private UltraToolbarsDockArea _CustomizeDialogImageEditor_Toolbars_Dock_Area_Right;
		private UltraToolbarsDockArea _CustomizeDialogImageEditor_Toolbars_Dock_Area_Top;
		private UltraToolbarsDockArea _CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom;
		private System.Windows.Forms.Splitter spltVertical;
		private System.Windows.Forms.OpenFileDialog openFileDlg;
		private System.Windows.Forms.FontDialog fontDlg;
		private System.Drawing.Size maximumImageSize = System.Drawing.Size.Empty;

		private string styleLibraryName = String.Empty;
		private string styleSetName = String.Empty;
		private bool useAppStyling;

		private static int dialogX                  = -1;
		private static int dialogY                  = -1;
		private static int dialogWidth              = -1;
		private static int dialogHeight             = -1;
		
		private static System.IO.MemoryStream previousState = null;

		private bool isEmbedded = false;

		private static readonly System.Drawing.Point InvalidPoint = new System.Drawing.Point(-1, -1);

		private bool inSynchronizeColors = false;

		private static string RgbFormatString
		{
			get { return Infragistics.Shared.ResourceManager.GetString("CustomizeImg_RgbFormat"); }
		}
		private static string HslFormatString
		{
			get { return Infragistics.Shared.ResourceManager.GetString("CustomizeImg_HslFormat"); }
		}
		private static string MousePosFormatString
		{
			get { return Infragistics.Shared.ResourceManager.GetString("CustomizeImg_PositionFormat"); }
		}
		private static string SizeFormatString
		{
			get { return Infragistics.Shared.ResourceManager.GetString("CustomizeImg_SizeFormat"); }
		}


		public CustomizeDialogImageEditor()
		{
			//Required for Windows Form Designer support
			this.InitializeComponent();
			this.imgEditor.ClearImage( System.Drawing.Color.Transparent );
			
			// Clear out the modified flag and then clear the undo stack.
			// Otherwise, the undo button will be enabled (but useless).
			this.imgEditor.ResetModified();
			this.imgEditor.ClearUndoStack();

			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

			this.fontDlg = new System.Windows.Forms.FontDialog();
			// Add the chooser to the components list so it is disposed with the form
			this.components.Add( this.fontDlg );

			this.fontDlg.AllowVectorFonts	= false;
			this.fontDlg.AllowVerticalFonts	= false;
			this.fontDlg.FontMustExist		= true;
			this.fontDlg.ShowColor		= true;

            saveFileDlg.Filter = Infragistics.Shared.ResourceManager.GetString("ImageEditor_SaveFileFilter");
            saveFileDlg.Title = Infragistics.Shared.ResourceManager.GetString("ImageEditor_SaveFileTitle");
            saveFileDlg.OverwritePrompt = true;
			saveFileDlg.AddExtension = true;
			saveFileDlg.DefaultExt = ".bmp";

            openFileDlg.Filter = Infragistics.Shared.ResourceManager.GetString("ImageEditor_LoadFileFilter");
            openFileDlg.Title = Infragistics.Shared.ResourceManager.GetString("ImageEditor_LoadFileTitle");
			openFileDlg.AddExtension = false;
			openFileDlg.CheckFileExists = true;
			openFileDlg.RestoreDirectory = false;

		}

		public CustomizeDialogImageEditor( System.Drawing.Size defaultImageSize ) : this( defaultImageSize, false ) { }

		public CustomizeDialogImageEditor( System.Drawing.Size defaultImageSize, bool isEmbedded ) : this()
		{
			this.imgEditor.SetImageDimensions( defaultImageSize.Width, defaultImageSize.Height, false );
			
			// Clear out the modified flag and then clear the undo stack.
			// Otherwise, the undo button will be enabled (but useless).
			this.imgEditor.ResetModified();
			this.imgEditor.ClearUndoStack();

			this.isEmbedded = isEmbedded;
		}

		public CustomizeDialogImageEditor( System.Drawing.Image initialImage ) : this( initialImage, false ) { }

		public CustomizeDialogImageEditor( System.Drawing.Image initialImage, bool isEmbedded ) : this()
		{
			if ( initialImage != null )
			{
				this.imgEditor.SetImage( initialImage );

				// Clear out the modified flag and then clear the undo stack.
				// Otherwise, the undo button will be enabled (but useless).
				this.imgEditor.ResetModified();
				this.imgEditor.ClearUndoStack();
			}

			this.isEmbedded = isEmbedded;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			OptionSet optSetDrawingTools = new OptionSet( "DrawingTool" );
			OptionSet optSetGradientStyle = new OptionSet( "GradientStyles" );
			OptionSet optSetBrushSizes = new OptionSet( "BrushSizes" );
			OptionSet optSetErase = new OptionSet( "EraserSize" );
			OptionSet optSetPalette = new OptionSet( "Palette" );
			UltraToolbar tbDrawingTools = new UltraToolbar( "DrawingTools" );
			StateButtonTool studcRectangleSelect1 = new StateButtonTool( "SelectRectangleTool", "DrawingTool" );
			StateButtonTool studcColorSelect1 = new StateButtonTool( "ColorSelectTool", "DrawingTool" );
			StateButtonTool studcEraser1 = new StateButtonTool( "EraseTool", "DrawingTool" );
			StateButtonTool studcFillTool1 = new StateButtonTool( "FillTool", "DrawingTool" );
			StateButtonTool studcPencil1 = new StateButtonTool( "DrawPointTool", "DrawingTool" );
			StateButtonTool studcBrush1 = new StateButtonTool( "DrawBrushTool", "DrawingTool" );
			StateButtonTool studcLine1 = new StateButtonTool( "DrawLineTool", "DrawingTool" );
			PopupMenuTool popdrwRectMenu = new PopupMenuTool( CustomizeDialogImageEditor.RectangleMenuToolKey );
			PopupMenuTool popdrwEllipseMenu = new PopupMenuTool( CustomizeDialogImageEditor.EllipseMenuToolKey );
			StateButtonTool studcDraw_Arc_Tool1 = new StateButtonTool( "DrawArcTool", "DrawingTool" );
			StateButtonTool studcDraw_Text_Tool1 = new StateButtonTool( "DrawTextTool", "DrawingTool" );
			StateButtonTool studcDraw_Airbrush_Tool1 = new StateButtonTool( "DrawAirbrushTool", "DrawingTool" );
			StateButtonTool studcStudcBrush1 = new StateButtonTool( "EraseColor", "DrawingTool" );
			UltraToolbar tbFont = new UltraToolbar( "TextTools" );
			FontListTool flstFonts = new FontListTool( "FontName");
			ComboBoxTool cmbbFontSizes = new ComboBoxTool( "Font Size" );
			StateButtonTool studcActionsBold = new StateButtonTool( "Bold", "" );
			StateButtonTool studcActionsItalic = new StateButtonTool( "Italic" , "");
			StateButtonTool studcActionsUnderline = new StateButtonTool( "Underlined" , "");
			UltraToolbar tbmenMainMenu = new UltraToolbar( "Main Menu" );
			PopupMenuTool popmenFile = new PopupMenuTool( "File" );
			PopupMenuTool popmenEdit = new PopupMenuTool( "Edit" );
			PopupMenuTool popmenView = new PopupMenuTool( "View" );
			PopupMenuTool popmenImage = new PopupMenuTool( "Image" );
			PopupMenuTool popmenTools = new PopupMenuTool( "Tools" );
			StateButtonTool studcPencil1_1 = new StateButtonTool( "DrawPointTool", "DrawingTool" );
			Appearance appearance1 = new Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(
				typeof( CustomizeDialogImageEditor ) );
			StateButtonTool studcLine1_1 = new StateButtonTool( "DrawLineTool", "DrawingTool" );
			Appearance appearance2 = new Appearance();
			StateButtonTool studcDraw_Arc_Tool1_1 = new StateButtonTool( "DrawArcTool", "DrawingTool" );
			Appearance appearance3 = new Appearance();
			StateButtonTool studcBrush1_1 = new StateButtonTool( "DrawBrushTool", "DrawingTool" );
			Appearance appearance4 = new Appearance();
			StateButtonTool studcDraw_Rectangle_Hollow_Tool1 = new StateButtonTool( "DrawRectangleOutlineTool", "DrawingTool" );
			Appearance appearance5 = new Appearance();
			StateButtonTool studcDraw_Rectangle_Hollow_Solid_Tool1 = new StateButtonTool( "DrawFilledRectangleWithOutlineTool", "DrawingTool" );
			Appearance appearance6 = new Appearance();
			StateButtonTool studcEllipse_Hollow_Tool1 = new StateButtonTool( "DrawEllipseOutlineTool", "DrawingTool" );
			Appearance appearance7 = new Appearance();
			StateButtonTool studcEllipse_Hollow_Solid_Tool1 = new StateButtonTool( "DrawFilledEllipseWithOutlineTool", "DrawingTool" );
			Appearance appearance8 = new Appearance();
			StateButtonTool studcEraser1_1 = new StateButtonTool( "EraseTool", "DrawingTool" );
			Appearance appearance9 = new Appearance();
			StateButtonTool studcDraw_Airbrush_Tool1_1 = new StateButtonTool( "DrawAirbrushTool", "DrawingTool" );
			Appearance appearance10 = new Appearance();
			StateButtonTool studcDraw_Text_Tool1_1 = new StateButtonTool( "DrawTextTool", "DrawingTool" );
			Appearance appearance11 = new Appearance();
			StateButtonTool studcEllipse_Filled_Tool1 = new StateButtonTool( "DrawFilledEllipseTool", "DrawingTool" );
			Appearance appearance12 = new Appearance();
			StateButtonTool studcDraw_Rectangle_Filled_Tool1 = new StateButtonTool( "DrawFilledRectangleTool", "DrawingTool" );
			Appearance appearance13 = new Appearance();
			StateButtonTool studcDraw_Rectangle_Round_Hollow_Tool1 = new StateButtonTool( "DrawRoundRectangleOutlineTool", "DrawingTool" );
			Appearance appearance14 = new Appearance();
			StateButtonTool studcDraw_Rectangle_Round_Hollow_Solid_Tool1 = new StateButtonTool( "DrawFilledRoundRectangleWithOutlineTool", "DrawingTool" );
			Appearance appearance15 = new Appearance();
			StateButtonTool studcDraw_Rectangle_Round_Filled_Tool1 = new StateButtonTool( "DrawFilledRoundRectangleTool", "DrawingTool" );
			Appearance appearance16 = new Appearance();
			StateButtonTool studcRectangleSelect1_1 = new StateButtonTool( "SelectRectangleTool", "DrawingTool" );
			Appearance appearance17 = new Appearance();
			StateButtonTool studcIrreguralSelect1 = new StateButtonTool( "SelectIrregularSectionTool", "DrawingTool" );
            Appearance appearance18 = new Appearance();
			StateButtonTool studcColorSelect1_1 = new StateButtonTool( "ColorSelectTool", "DrawingTool" );
			Appearance appearance19 = new Appearance();
			StateButtonTool studcFillTool1_1 = new StateButtonTool( "FillTool", "DrawingTool" );
			Appearance appearance20 = new Appearance();
			StateButtonTool studcIrreguralSelect1_1 = new StateButtonTool( "ChooseHotSpotTool", "DrawingTool" );
            Appearance appearance21 = new Appearance();
			ButtonTool buttonActionsCut = new ButtonTool( "Cut" );
            Appearance appearance22 = new Appearance();
			ButtonTool buttonActionsCopy = new ButtonTool( "Copy" );
            Appearance appearance23 = new Appearance();
			ButtonTool buttonActionsPaste = new ButtonTool( "Paste" );
            Appearance appearance24 = new Appearance();
			ButtonTool buttonActionsFlipVertical = new ButtonTool( "FlipVertical" );
            Appearance appearance25 = new Appearance();
			ButtonTool buttonActionsFlipHorizontal = new ButtonTool( "FlipHorizontal" );
            Appearance appearance26 = new Appearance();
			ButtonTool buttonActionsRotateRight = new ButtonTool( "RotateRight" );
            Appearance appearance27 = new Appearance();
			ButtonTool buttonActionsRotateLeft = new ButtonTool( "RotateLeft" );
            Appearance appearance28 = new Appearance();
			StateButtonTool studcShowGrid1_1 = new StateButtonTool( "ShowGrid", "" );
            Appearance appearance29 = new Appearance();
			ButtonTool buttonActionsUndo = new ButtonTool( "Undo" );
            Appearance appearance30 = new Appearance();
			ButtonTool buttonActionsRedo = new ButtonTool( "Redo" );
            Appearance appearance31 = new Appearance();
			StateButtonTool studcGradient_Horizontal_Tool1 = new StateButtonTool( "GradientHorizontal", "GradientStyles" );
            Appearance appearance32 = new Appearance();
			StateButtonTool studcGradient_Vertical_Tool1 = new StateButtonTool( "GradientVertical", "GradientStyles" );
            Appearance appearance33 = new Appearance();
			StateButtonTool studcGradient_Horizontal_Bump_Tool1 = new StateButtonTool( "GradientHorizontalBump", "GradientStyles" );
            Appearance appearance34 = new Appearance();
			StateButtonTool studcGradient_Vertical_Bump_Tool1 = new StateButtonTool( "GradientVerticalBump", "GradientStyles" );
            Appearance appearance35 = new Appearance();
			StateButtonTool studcGradient_Forward_Diagonal_Tool1 = new StateButtonTool( "GradientForwardDiagonal", "GradientStyles" );
            Appearance appearance36 = new Appearance();
			StateButtonTool studcGradient_Backward_Diagnonal1 = new StateButtonTool( "GradientBackwardDiagonal", "GradientStyles" );
            Appearance appearance37 = new Appearance();
			StateButtonTool studcGradient_Circular_Tool1 = new StateButtonTool( "GradientCircular", "GradientStyles" );
            Appearance appearance38 = new Appearance();
			StateButtonTool studcGradient_Elliptical_Tool1 = new StateButtonTool( "GradientElliptical", "GradientStyles" );
            Appearance appearance39 = new Appearance();
			StateButtonTool studcGradient_Rectangular_Tool1 = new StateButtonTool( "GradientRectangular", "GradientStyles" );
            Appearance appearance40 = new Appearance();
			StateButtonTool spcbrdSmallSquare1 = new StateButtonTool( "SmallSquareBrush", "BrushSizes" );
            Appearance appearance41 = new Appearance();
			StateButtonTool spcbrdMediumSquare1 = new StateButtonTool( "MediumSquareBrush", "BrushSizes" );
            Appearance appearance42 = new Appearance();
			StateButtonTool spcbrdLargeSquare1 = new StateButtonTool( "LargeSquareBrush", "BrushSizes" );
            Appearance appearance43 = new Appearance();
			StateButtonTool spcbrdXLargeSquare1 = new StateButtonTool( "XLargeSquareBrush", "BrushSizes" );
            Appearance appearance44 = new Appearance();
			StateButtonTool studcBold_1 = new StateButtonTool( "Bold", "" );
            Appearance appearance45 = new Appearance();
			StateButtonTool studcItalic1 = new StateButtonTool( "Italic", "" );
            Appearance appearance46 = new Appearance();
			StateButtonTool studcUnderlined1 = new StateButtonTool( "Underlined", "" );
            Appearance appearance47 = new Appearance();
			FontListTool flstFonts1 = new FontListTool( "FontName" );
			PopupMenuTool popmenuActionsGradient1 = new PopupMenuTool( "GradientStyle" );
			StateButtonTool studcGradient_Horizontal1 = new StateButtonTool( "GradientHorizontal", "GradientStyles" );
			StateButtonTool studcGradient_Vertical1 = new StateButtonTool( "GradientVertical", "GradientStyles" );
			StateButtonTool studcGradient_Horizontal_Bump1 = new StateButtonTool( "GradientHorizontalBump", "GradientStyles" );
			StateButtonTool studcGradient_Vertical_Bump1 = new StateButtonTool( "GradientVerticalBump", "GradientStyles" );
			StateButtonTool studcGradient_Forward_Diagonal1 = new StateButtonTool( "GradientForwardDiagonal", "GradientStyles" );
			StateButtonTool studcGradient_Backward_Diagnonal = new StateButtonTool( "GradientBackwardDiagonal", "GradientStyles" );
			StateButtonTool studcGradient_Rectangular1 = new StateButtonTool( "GradientRectangular", "GradientStyles" );
			StateButtonTool studcGradient_Circular1 = new StateButtonTool( "GradientCircular", "GradientStyles" );
			StateButtonTool studcGradient_Elliptical1 = new StateButtonTool( "GradientElliptical", "GradientStyles" );
			PopupMenuTool spcbrdBrushSizeMenu = new PopupMenuTool( "BrushSize" );
			StateButtonTool spcbrdSmallSquare = new StateButtonTool( "SmallSquareBrush", "BrushSizes" );
			StateButtonTool spcbrdMediumSquare = new StateButtonTool( "MediumSquareBrush", "BrushSizes" );
			StateButtonTool spcbrdLargeSquare = new StateButtonTool( "LargeSquareBrush", "BrushSizes" );
			StateButtonTool spcbrdXLargeSquare = new StateButtonTool( "XLargeSquareBrush", "BrushSizes" );
			StateButtonTool spcbrdBrushSizeSmCirc = new StateButtonTool( "SmallCircleBrush", "BrushSizes" );
			StateButtonTool spcbrdBrushSizeMedCirc = new StateButtonTool( "MediumCircleBrush", "BrushSizes" );
			StateButtonTool spcbrdBrushSizeLargeCirc = new StateButtonTool( "LargeCircleBrush", "BrushSizes" );
			StateButtonTool spcbrdBrushSizeXLargeCirc = new StateButtonTool( "XLargeCircleBrush", "BrushSizes" );
			ButtonTool buttonToolsMoveUp_1 = new ButtonTool( "Move Up" );
            Appearance appearance48 = new Appearance();
			ButtonTool buttonToolsMoveDown_1 = new ButtonTool( "Move Down" );
            Appearance appearance49 = new Appearance();
			ButtonTool buttonToolsMoveLeft_1 = new ButtonTool( "Move Left" );
            Appearance appearance50 = new Appearance();
			ButtonTool buttonToolsMoveRight_1 = new ButtonTool( "Move Right" );
            Appearance appearance51 = new Appearance();
			PopupMenuTool popmenuToolsMoveTool = new PopupMenuTool( "Move Image" );
			ButtonTool buttonToolsMoveUp = new ButtonTool( "Move Up" );
			ButtonTool buttonToolsMoveDown = new ButtonTool( "Move Down" );
			ButtonTool buttonToolsMoveLeft = new ButtonTool( "Move Left" );
			ButtonTool buttonToolsMoveRight = new ButtonTool( "Move Right" );
			ButtonTool buttonActionsZoomIn = new ButtonTool( "ZoomIn" );
            Appearance appearance52 = new Appearance();
			ButtonTool buttonActionsZoomOut = new ButtonTool( "ZoomOut" );
            Appearance appearance53 = new Appearance();
			StateButtonTool studcActionsZoomFit = new StateButtonTool( "ZoomFit" , "");
            Appearance appearance54 = new Appearance();
			ButtonTool buttonActionsInvertColors = new ButtonTool( "Invert Colors" );
            Appearance appearance55 = new Appearance();
			PopupColorPickerTool btnACTSelForeColor = new PopupColorPickerTool( "ForeColor" );
            Appearance appearance56 = new Appearance();
			PopupColorPickerTool btnACTSelBackColor = new PopupColorPickerTool( "BackColor" );
            Appearance appearance57 = new Appearance();
			ButtonTool buttonCaptureImage = new ButtonTool( "Capture Image" );
            Appearance appearance58 = new Appearance();
			StateButtonTool studcBrushSizeSmCirc_1 = new StateButtonTool( "SmallCircleBrush", "BrushSizes" );
            Appearance appearance59 = new Appearance();
			StateButtonTool studcBrushSizeMedCirc_1 = new StateButtonTool( "MediumCircleBrush", "BrushSizes" );
            Appearance appearance60 = new Appearance();
			StateButtonTool studcBrushSizeLargeCirc = new StateButtonTool( "LargeCircleBrush", "BrushSizes" );
            Appearance appearance61 = new Appearance();
			StateButtonTool studcBrushSizeXLargeCirc = new StateButtonTool( "XLargeCircleBrush", "BrushSizes" );
            Appearance appearance62 = new Appearance();
			ComboBoxTool cmbbFontSizes1 = new ComboBoxTool( "Font Size" );
			ValueList valBrushSizes = new ValueList( 0 );
			ValueListItem valBrushSize6 = new ValueListItem();
			ValueListItem valBrushSize8 = new ValueListItem();
			ValueListItem valBrushSize9 = new ValueListItem();
			ValueListItem valBrushSize10 = new ValueListItem();
			ValueListItem valBrushSize10_5 = new ValueListItem();
			ValueListItem valBrushSize11 = new ValueListItem();
			ValueListItem valBrushSize12 = new ValueListItem();
			ValueListItem valBrushSize14 = new ValueListItem();
			ValueListItem valBrushSize16 = new ValueListItem();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel spImageSize = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel spMouseLocation = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel spRGB = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel spHLS = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			StateButtonTool studcEraser1_2 = new StateButtonTool( "EraseColor", "DrawingTool" );
            Appearance appearance63 = new Appearance();
			StateButtonTool studcSmall_Eraser_Tool_1 = new StateButtonTool( "EraseBrushSizeSmall", "EraserSize" );
            Appearance appearance64 = new Appearance();
			StateButtonTool studcMedium_Eraser_Tool_1 = new StateButtonTool( "EraseBrushSizeMedium", "EraserSize" );
            Appearance appearance65 = new Appearance();
			StateButtonTool studcLargeEraser1 = new StateButtonTool( "EraseBrushSizeLarge", "EraserSize" );
            Appearance appearance66 = new Appearance();
			StateButtonTool studcBtnXLargeEraser = new StateButtonTool( "EraseBrushSizeXLarge", "EraserSize" );
            Appearance appearance67 = new Appearance();
			PopupMenuTool popmenuToolsEraser = new PopupMenuTool( "EraserSize" );
			StateButtonTool studcSmall_Eraser_Tool = new StateButtonTool( "EraseBrushSizeSmall", "EraserSize" );
			StateButtonTool studcMedium_Eraser_Tool = new StateButtonTool( "EraseBrushSizeMedium", "EraserSize" );
			StateButtonTool studcLargeEraser = new StateButtonTool( "EraseBrushSizeLarge", "EraserSize" );
			StateButtonTool studcBtnXLarge_Eraser = new StateButtonTool( "EraseBrushSizeXLarge", "EraserSize" );
			PopupMenuTool popmenuEdit = new PopupMenuTool( "Edit" );
			ButtonTool buttonActionsUndo1 = new ButtonTool( "Undo" );
			ButtonTool buttonActionsRedo1 = new ButtonTool( "Redo" );
			ButtonTool buttonActionsCut1 = new ButtonTool( "Cut" );
			ButtonTool buttonActionsCopy1 = new ButtonTool( "Copy" );
			ButtonTool buttonActionsPaste1 = new ButtonTool( "Paste" );
			PopupMenuTool popmenuView = new PopupMenuTool( "View" );
			StateButtonTool studcShowGrid = new StateButtonTool( "ShowGrid" , "");
			ButtonTool buttonActionsZoomIn_1 = new ButtonTool( "ZoomIn" );
			ButtonTool buttonActionsZoomOut_1 = new ButtonTool( "ZoomOut" );
			StateButtonTool studcActionsZoomFit_1 = new StateButtonTool( "ZoomFit" , "");
			StateButtonTool studcStatusBar = new StateButtonTool( "StatusBar" , "");
			PopupMenuTool popmenuTools = new PopupMenuTool( "Tools" );
			StateButtonTool studcSelect = new StateButtonTool( "SelectRectangleTool", "DrawingTool" );
			StateButtonTool studcColSel = new StateButtonTool( "ColorSelectTool", "DrawingTool" );
			PopupMenuTool popmenEraser = new PopupMenuTool( "Eraser" );
			StateButtonTool studcFill = new StateButtonTool( "FillTool", "DrawingTool" );
			StateButtonTool studcDraw = new StateButtonTool( "DrawBrushTool", "DrawingTool" );
			PopupMenuTool popmenImgStyle = new PopupMenuTool( "GradientStyle" );
			PopupMenuTool popmenImgBrushStyle = new PopupMenuTool( "BrushSize" );
			StateButtonTool studcAir = new StateButtonTool( "DrawAirbrushTool", "DrawingTool" );
			StateButtonTool studcLine = new StateButtonTool( "DrawLineTool", "DrawingTool" );
			StateButtonTool studcArc = new StateButtonTool( "DrawArcTool", "DrawingTool" );
			StateButtonTool studcText = new StateButtonTool( "DrawTextTool", "DrawingTool" );
			StateButtonTool studcHollowRect = new StateButtonTool( "DrawRectangleOutlineTool", "DrawingTool" );
			StateButtonTool studcRect = new StateButtonTool( "DrawFilledRectangleTool", "DrawingTool" );
			StateButtonTool studcRectangle = new StateButtonTool( "DrawFilledRectangleWithOutlineTool", "DrawingTool" );
			StateButtonTool studcHollow = new StateButtonTool( "DrawEllipseOutlineTool", "DrawingTool" );
			StateButtonTool studcEllipse = new StateButtonTool( "DrawFilledEllipseTool", "DrawingTool" );
			StateButtonTool studcEllip = new StateButtonTool( "DrawFilledEllipseWithOutlineTool", "DrawingTool" );
			StateButtonTool studcStatusBarView = new StateButtonTool( "StatusBar" , "");
			PopupMenuTool popmenuImage = new PopupMenuTool( "Image" );
			ButtonTool buttonImgVert = new ButtonTool( "FlipVertical" );
			ButtonTool buttonImgHorz = new ButtonTool( "FlipHorizontal" );
			ButtonTool buttonImgLeft = new ButtonTool( "RotateLeft" );
			ButtonTool buttonImgRight = new ButtonTool( "RotateRight" );
			PopupMenuTool popmenImgMove = new PopupMenuTool( "Move Image" );
			PopupColorPickerTool btnImgFg = new PopupColorPickerTool( "ForeColor" );
			PopupColorPickerTool btnImgBg = new PopupColorPickerTool( "BackColor" );
			PopupMenuTool popmenImgPalette = new PopupMenuTool( "Palette" );
			ButtonTool buttonImgInvert = new ButtonTool( "Invert Colors" );
			ButtonTool buttonImgCapture = new ButtonTool( "Capture Image" );
			ButtonTool btnClearImg = new ButtonTool( "Clear Image" );
			ButtonTool btnImgSize = new ButtonTool( "Image Size" );
			PopupMenuTool popmenuPalette = new PopupMenuTool( "Palette" );
			StateButtonTool studcStandard = new StateButtonTool( "Standard", "Palette" );
			StateButtonTool studcC16 = new StateButtonTool( "16 Colors", "Palette" );
			StateButtonTool studcWebSafeColors = new StateButtonTool( "Web Safe Colors", "Palette" );
			StateButtonTool studcHSL = new StateButtonTool( "HSL Colors", "Palette" );
			StateButtonTool studcGrayScale = new StateButtonTool( "Gray Scale", "Palette" );
			StateButtonTool studcStandardPal = new StateButtonTool( "Standard", "Palette" );
			StateButtonTool studcGrayScalePal = new StateButtonTool( "Gray Scale", "Palette" );
			StateButtonTool studcWebSafeColorsPal = new StateButtonTool( "Web Safe Colors", "Palette" );
			StateButtonTool studcHSLPal = new StateButtonTool( "HSL Colors", "Palette" );
			StateButtonTool studcC16Pal = new StateButtonTool( "16 Colors", "Palette" );
			PopupMenuTool popmenImgEraser = new PopupMenuTool( "Eraser" );
			StateButtonTool studcBtnImgRectTool = new StateButtonTool( "EraseTool", "DrawingTool" );
			StateButtonTool studcEraseColor = new StateButtonTool( "EraseColor", "DrawingTool" );
			PopupMenuTool popmenEraserSize = new PopupMenuTool( "EraserSize" );
			ButtonTool buttonClearImage = new ButtonTool( "Clear Image" );
			PopupMenuTool popmenuFile = new PopupMenuTool( "File" );
			ButtonTool buttonFileNew = new ButtonTool( "New" );
			ButtonTool buttonFileOpen = new ButtonTool( "Open" );
			ButtonTool buttonFileSaveCopyAs = new ButtonTool( "Save Copy As" );
			ButtonTool buttonFileExit = new ButtonTool( "Exit" );
			PopupMenuTool popmenModeRectangle = new PopupMenuTool( CustomizeDialogImageEditor.RectangleMenuToolKey );
			StateButtonTool studcDrawRectangleHollow = new StateButtonTool( "DrawRectangleOutlineTool", "DrawingTool" );
			StateButtonTool studcDrawRectangleFilled = new StateButtonTool( "DrawFilledRectangleTool", "DrawingTool" );
			StateButtonTool studcrawRectangleFilledHollow = new StateButtonTool( "DrawFilledRectangleWithOutlineTool", "DrawingTool" );
			PopupMenuTool popmenEllipse = new PopupMenuTool( CustomizeDialogImageEditor.EllipseMenuToolKey );
			StateButtonTool studcDrawEllipseHollow = new StateButtonTool( "DrawEllipseOutlineTool", "DrawingTool" );
			StateButtonTool studcDrawEllipseFilled = new StateButtonTool( "DrawFilledEllipseTool", "DrawingTool" );
			StateButtonTool studcDrawEllipseFilledHollow = new StateButtonTool( "DrawFilledEllipseWithOutlineTool", "DrawingTool" );
			ButtonTool btnFileNew = new ButtonTool( "New" );
			ButtonTool btnFileOpen = new ButtonTool( "Open" );
			ButtonTool btnFileExit = new ButtonTool( "Exit" );
			ButtonTool btnFileSaveCopyAs = new ButtonTool( "Save Copy As" );
			ButtonTool btnImgSize1 = new ButtonTool( "Image Size" );
			this.colorIndicator = new Infragistics.Win.UltraImageEditor.SelectedColorIndicator();
			this.colorPalette = new Infragistics.Win.UltraImageEditor.ColorSelector();
			this.picPreview = new System.Windows.Forms.PictureBox();
			this.tbmImageEditor = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager( this.components );
			this.Form1_Fill_Panel = new System.Windows.Forms.Panel();
			this.imgEditor = new Infragistics.Win.UltraImageEditor.UltraImageEditor();
			this.spltVertical = new System.Windows.Forms.Splitter();
			this.pnlPalette = new System.Windows.Forms.Panel();
			this.pnlColorIndicator = new System.Windows.Forms.Panel();
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.sbMain = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
			( (System.ComponentModel.ISupportInitialize)this.tbmImageEditor ).BeginInit();
			this.Form1_Fill_Panel.SuspendLayout();
			this.pnlPalette.SuspendLayout();
			this.pnlColorIndicator.SuspendLayout();
			this.SuspendLayout();
			// 
			// colorIndicator
			// 
			this.colorIndicator.BackColor = System.Drawing.Color.Transparent;
			this.colorIndicator.Location = new System.Drawing.Point( 28, 2 );
			this.colorIndicator.MaximumArrowExtent = 11;
			this.colorIndicator.Name = "colorIndicator";
			this.colorIndicator.Size = new System.Drawing.Size( 48, 48 );
			this.colorIndicator.TabIndex = 24;
			this.colorIndicator.SelectedForeColorChanged += new System.EventHandler( this.colorIndicator_SelectedForeColorChanged );
			this.colorIndicator.SelectedBackColorChanged += new System.EventHandler( this.colorIndicator_SelectedBackColorChanged );
			this.colorIndicator.ColorsSwitched += new System.EventHandler( this.colorIndicator_ColorsSwitched );
			// 
			// colorPalette
			// 
			this.colorPalette.AcceptsFocus = false;
			this.colorPalette.AutoSize = false;
			this.colorPalette.ColorBoxWidth = 11;
			this.colorPalette.Dock = System.Windows.Forms.DockStyle.Fill;
			this.colorPalette.IncludeKnownColors = false;
			this.colorPalette.Location = new System.Drawing.Point( 0, 52 );
			this.colorPalette.Name = "colorPalette";
			this.colorPalette.ShowToolTips = false;
			this.colorPalette.Size = new System.Drawing.Size( 108, 299 );
			this.colorPalette.TabIndex = 1;
			this.colorPalette.TabStop = false;
			this.colorPalette.ColorSelected += new Infragistics.Win.UltraImageEditor.ColorSelectedEventHandler( this.colorPalette_ColorSelected );
			this.colorPalette.MouseMove += new System.Windows.Forms.MouseEventHandler( this.colorPalette_MouseMove );
			this.colorPalette.MouseLeave += new System.EventHandler( this.colorPalette_MouseLeave );
			// 
			// picPreview
			// 
			this.picPreview.Location = new System.Drawing.Point( -10000, -10000 );
			this.picPreview.Name = "picPreview";
			this.picPreview.Size = new System.Drawing.Size( 80, 80 );
			this.picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picPreview.TabIndex = 2;
			this.picPreview.TabStop = false;
			// 
			// tbmImageEditor
			// 
			this.tbmImageEditor.DesignerFlags = 1;
			this.tbmImageEditor.DockWithinContainer = this;
			optSetDrawingTools.AllowAllUp = false;
			optSetBrushSizes.AllowAllUp = false;
			optSetErase.AllowAllUp = false;
			optSetPalette.AllowAllUp = false;
			this.tbmImageEditor.OptionSets.Add( optSetDrawingTools );
			this.tbmImageEditor.OptionSets.Add( optSetGradientStyle );
			this.tbmImageEditor.OptionSets.Add( optSetBrushSizes );
			this.tbmImageEditor.OptionSets.Add( optSetErase );
			this.tbmImageEditor.OptionSets.Add( optSetPalette );
			this.tbmImageEditor.ShowFontNamesInFont = false;
			this.tbmImageEditor.ShowFullMenusDelay = 500;
			this.tbmImageEditor.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			tbDrawingTools.DockedColumn = 0;
			tbDrawingTools.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			tbDrawingTools.DockedRow = 0;
			tbDrawingTools.FloatingSize = new System.Drawing.Size( 410, 24 );
			tbDrawingTools.Tools.AddRange( new ToolBase[] {
            studcRectangleSelect1,
            studcColorSelect1,
            studcEraser1,
            studcFillTool1,
            studcPencil1,
            studcBrush1,
            studcLine1,
            popdrwRectMenu,
            popdrwEllipseMenu,
            studcDraw_Arc_Tool1,
            studcDraw_Text_Tool1,
            studcDraw_Airbrush_Tool1,
            studcStudcBrush1} );
			tbDrawingTools.Text = "Drawing Tools";
			studcPencil1.Checked = true;
			studcStudcBrush1.InstanceProps.IsFirstInGroup = true;
			tbFont.DockedColumn = 0;
			tbFont.DockedRow = 2;
			tbFont.Tools.AddRange( new ToolBase[] {
            flstFonts,
            cmbbFontSizes,
            studcActionsBold,
            studcActionsItalic,
            studcActionsUnderline} );
			tbFont.Text = "TextTools";
			cmbbFontSizes.InstanceProps.Width = 112;
			studcActionsBold.InstanceProps.IsFirstInGroup = true;
			tbFont.Visible = false;
			tbmenMainMenu.DockedColumn = 0;
			tbmenMainMenu.DockedRow = 0;
			tbmenMainMenu.IsMainMenuBar = true;
			tbmenMainMenu.Text = "Main Menu";
			tbmenMainMenu.Tools.AddRange( new ToolBase[] {
            popmenFile,
            popmenEdit,
            popmenView,
            popmenImage,
            popmenTools} );
			this.tbmImageEditor.Toolbars.AddRange( new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            tbDrawingTools,
            tbFont,
            tbmenMainMenu} );
			studcPencil1_1.Checked = true;
			studcPencil1_1.OptionSetKey = "DrawingTool";
			appearance1.Image = ( (object)( resources.GetObject( "appearance1.Image" ) ) );
			studcPencil1_1.SharedProps.AppearancesSmall.Appearance = appearance1;
			studcPencil1_1.SharedProps.Caption = "Pencil";
			studcPencil1_1.SharedProps.Category = "Tools";
			studcLine1_1.OptionSetKey = "DrawingTool";
			appearance2.Image = ( (object)( resources.GetObject( "appearance2.Image" ) ) );
			studcLine1_1.SharedProps.AppearancesSmall.Appearance = appearance2;
			studcLine1_1.SharedProps.Caption = "Line";
			studcLine1_1.SharedProps.Category = "Tools";
			studcDraw_Arc_Tool1_1.OptionSetKey = "DrawingTool";
			appearance3.Image = ( (object)( resources.GetObject( "appearance3.Image" ) ) );
			studcDraw_Arc_Tool1_1.SharedProps.AppearancesSmall.Appearance = appearance3;
			studcDraw_Arc_Tool1_1.SharedProps.Caption = "Arc";
			studcDraw_Arc_Tool1_1.SharedProps.Category = "Tools";
			studcBrush1_1.OptionSetKey = "DrawingTool";
			appearance4.Image = ( (object)( resources.GetObject( "appearance4.Image" ) ) );
			studcBrush1_1.SharedProps.AppearancesSmall.Appearance = appearance4;
			studcBrush1_1.SharedProps.Caption = "Brush";
			studcBrush1_1.SharedProps.Category = "Tools";
			studcDraw_Rectangle_Hollow_Tool1.OptionSetKey = "DrawingTool";
			appearance5.Image = ( (object)( resources.GetObject( "appearance5.Image" ) ) );
			studcDraw_Rectangle_Hollow_Tool1.SharedProps.AppearancesSmall.Appearance = appearance5;
			studcDraw_Rectangle_Hollow_Tool1.SharedProps.Caption = "Rectangle";
			studcDraw_Rectangle_Hollow_Tool1.SharedProps.Category = "Tools";
			studcDraw_Rectangle_Hollow_Solid_Tool1.OptionSetKey = "DrawingTool";
			appearance6.Image = ( (object)( resources.GetObject( "appearance6.Image" ) ) );
			studcDraw_Rectangle_Hollow_Solid_Tool1.SharedProps.AppearancesSmall.Appearance = appearance6;
			studcDraw_Rectangle_Hollow_Solid_Tool1.SharedProps.Caption = "Outlined Rectangle";
			studcDraw_Rectangle_Hollow_Solid_Tool1.SharedProps.Category = "Tools";
			studcEllipse_Hollow_Tool1.OptionSetKey = "DrawingTool";
			appearance7.Image = ( (object)( resources.GetObject( "appearance7.Image" ) ) );
			studcEllipse_Hollow_Tool1.SharedProps.AppearancesSmall.Appearance = appearance7;
			studcEllipse_Hollow_Tool1.SharedProps.Caption = "Ellipse";
			studcEllipse_Hollow_Tool1.SharedProps.Category = "Tools";
			studcEllipse_Hollow_Solid_Tool1.OptionSetKey = "DrawingTool";
			appearance8.Image = ( (object)( resources.GetObject( "appearance8.Image" ) ) );
			studcEllipse_Hollow_Solid_Tool1.SharedProps.AppearancesSmall.Appearance = appearance8;
			studcEllipse_Hollow_Solid_Tool1.SharedProps.Caption = "Outlined Ellipse";
			studcEllipse_Hollow_Solid_Tool1.SharedProps.Category = "Tools";
			studcEraser1_1.OptionSetKey = "DrawingTool";
			appearance9.Image = ( (object)( resources.GetObject( "appearance9.Image" ) ) );
			studcEraser1_1.SharedProps.AppearancesSmall.Appearance = appearance9;
			studcEraser1_1.SharedProps.Caption = "Eraser";
			studcEraser1_1.SharedProps.Category = "Tools";
			studcDraw_Airbrush_Tool1_1.OptionSetKey = "DrawingTool";
			appearance10.Image = ( (object)( resources.GetObject( "appearance10.Image" ) ) );
			studcDraw_Airbrush_Tool1_1.SharedProps.AppearancesSmall.Appearance = appearance10;
			studcDraw_Airbrush_Tool1_1.SharedProps.Caption = "Airbrush";
			studcDraw_Airbrush_Tool1_1.SharedProps.Category = "Tools";
			studcDraw_Text_Tool1_1.OptionSetKey = "DrawingTool";
			appearance11.Image = ( (object)( resources.GetObject( "appearance11.Image" ) ) );
			studcDraw_Text_Tool1_1.SharedProps.AppearancesSmall.Appearance = appearance11;
			studcDraw_Text_Tool1_1.SharedProps.Caption = "Text";
			studcDraw_Text_Tool1_1.SharedProps.Category = "Tools";
			studcEllipse_Filled_Tool1.OptionSetKey = "DrawingTool";
			appearance12.Image = ( (object)( resources.GetObject( "appearance12.Image" ) ) );
			studcEllipse_Filled_Tool1.SharedProps.AppearancesSmall.Appearance = appearance12;
			studcEllipse_Filled_Tool1.SharedProps.Caption = "Filled Ellipse";
			studcEllipse_Filled_Tool1.SharedProps.Category = "Tools";
			studcDraw_Rectangle_Filled_Tool1.OptionSetKey = "DrawingTool";
			appearance13.Image = ( (object)( resources.GetObject( "appearance13.Image" ) ) );
			studcDraw_Rectangle_Filled_Tool1.SharedProps.AppearancesSmall.Appearance = appearance13;
			studcDraw_Rectangle_Filled_Tool1.SharedProps.Caption = "Filled Rectangle";
			studcDraw_Rectangle_Filled_Tool1.SharedProps.Category = "Tools";
			studcDraw_Rectangle_Round_Hollow_Tool1.OptionSetKey = "DrawingTool";
			appearance14.Image = ( (object)( resources.GetObject( "appearance14.Image" ) ) );
			studcDraw_Rectangle_Round_Hollow_Tool1.SharedProps.AppearancesSmall.Appearance = appearance14;
			studcDraw_Rectangle_Round_Hollow_Tool1.SharedProps.Caption = "Rounded Rectangle";
			studcDraw_Rectangle_Round_Hollow_Tool1.SharedProps.Category = "Tools";
			studcDraw_Rectangle_Round_Hollow_Tool1.SharedProps.ShowInCustomizer = false;
			studcDraw_Rectangle_Round_Hollow_Solid_Tool1.OptionSetKey = "DrawingTool";
			appearance15.Image = ( (object)( resources.GetObject( "appearance15.Image" ) ) );
			studcDraw_Rectangle_Round_Hollow_Solid_Tool1.SharedProps.AppearancesSmall.Appearance = appearance15;
			studcDraw_Rectangle_Round_Hollow_Solid_Tool1.SharedProps.Caption = "Outlined Rounded Rectangle";
			studcDraw_Rectangle_Round_Hollow_Solid_Tool1.SharedProps.Category = "Tools";
			studcDraw_Rectangle_Round_Hollow_Solid_Tool1.SharedProps.ShowInCustomizer = false;
			studcDraw_Rectangle_Round_Filled_Tool1.OptionSetKey = "DrawingTool";
			appearance16.Image = ( (object)( resources.GetObject( "appearance16.Image" ) ) );
			studcDraw_Rectangle_Round_Filled_Tool1.SharedProps.AppearancesSmall.Appearance = appearance16;
			studcDraw_Rectangle_Round_Filled_Tool1.SharedProps.Caption = "Filled Rounded Rectangle";
			studcDraw_Rectangle_Round_Filled_Tool1.SharedProps.Category = "Tools";
			studcDraw_Rectangle_Round_Filled_Tool1.SharedProps.ShowInCustomizer = false;
			studcRectangleSelect1_1.OptionSetKey = "DrawingTool";
			appearance17.Image = ( (object)( resources.GetObject( "appearance17.Image" ) ) );
			studcRectangleSelect1_1.SharedProps.AppearancesSmall.Appearance = appearance17;
			studcRectangleSelect1_1.SharedProps.Caption = "Rectangle Selection";
			studcRectangleSelect1_1.SharedProps.Category = "Tools";
			studcIrreguralSelect1.OptionSetKey = "DrawingTool";
			appearance18.Image = ( (object)( resources.GetObject( "appearance18.Image" ) ) );
			studcIrreguralSelect1.SharedProps.AppearancesSmall.Appearance = appearance18;
			studcIrreguralSelect1.SharedProps.Caption = "Irregular Selection";
			studcIrreguralSelect1.SharedProps.Category = "Tools";
			studcIrreguralSelect1.SharedProps.ShowInCustomizer = false;
			studcColorSelect1_1.OptionSetKey = "DrawingTool";
			appearance19.Image = ( (object)( resources.GetObject( "appearance19.Image" ) ) );
			studcColorSelect1_1.SharedProps.AppearancesSmall.Appearance = appearance19;
			studcColorSelect1_1.SharedProps.Caption = "Pick Color";
			studcColorSelect1_1.SharedProps.Category = "Tools";
			studcFillTool1_1.OptionSetKey = "DrawingTool";
			appearance20.Image = ( (object)( resources.GetObject( "appearance20.Image" ) ) );
			studcFillTool1_1.SharedProps.AppearancesSmall.Appearance = appearance20;
			studcFillTool1_1.SharedProps.Caption = "Fill Area";
			studcFillTool1_1.SharedProps.Category = "Tools";
			studcIrreguralSelect1_1.OptionSetKey = "DrawingTool";
			appearance21.Image = ( (object)( resources.GetObject( "appearance21.Image" ) ) );
			studcIrreguralSelect1_1.SharedProps.AppearancesSmall.Appearance = appearance21;
			studcIrreguralSelect1_1.SharedProps.Caption = "Choose Hot Spot";
			studcIrreguralSelect1_1.SharedProps.Category = "Tools";
			studcIrreguralSelect1_1.SharedProps.ShowInCustomizer = false;
			appearance22.Image = ( (object)( resources.GetObject( "appearance22.Image" ) ) );
			buttonActionsCut.SharedProps.AppearancesSmall.Appearance = appearance22;
			buttonActionsCut.SharedProps.Caption = "Cut";
			buttonActionsCut.SharedProps.Category = "Actions";
			buttonActionsCut.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			appearance23.Image = ( (object)( resources.GetObject( "appearance23.Image" ) ) );
			buttonActionsCopy.SharedProps.AppearancesSmall.Appearance = appearance23;
			buttonActionsCopy.SharedProps.Caption = "Copy";
			buttonActionsCopy.SharedProps.Category = "Actions";
			buttonActionsCopy.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			appearance24.Image = ( (object)( resources.GetObject( "appearance24.Image" ) ) );
			buttonActionsPaste.SharedProps.AppearancesSmall.Appearance = appearance24;
			buttonActionsPaste.SharedProps.Caption = "Paste";
			buttonActionsPaste.SharedProps.Category = "Actions";
			buttonActionsPaste.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			appearance25.Image = ( (object)( resources.GetObject( "appearance25.Image" ) ) );
			buttonActionsFlipVertical.SharedProps.AppearancesSmall.Appearance = appearance25;
			buttonActionsFlipVertical.SharedProps.Caption = "Flip Vertical";
			buttonActionsFlipVertical.SharedProps.Category = "Actions";
			buttonActionsFlipVertical.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.DefaultForToolType;
			appearance26.Image = ( (object)( resources.GetObject( "appearance26.Image" ) ) );
			buttonActionsFlipHorizontal.SharedProps.AppearancesSmall.Appearance = appearance26;
			buttonActionsFlipHorizontal.SharedProps.Caption = "Flip Horizontal";
			buttonActionsFlipHorizontal.SharedProps.Category = "Actions";
			appearance27.Image = ( (object)( resources.GetObject( "appearance27.Image" ) ) );
			buttonActionsRotateRight.SharedProps.AppearancesSmall.Appearance = appearance27;
			buttonActionsRotateRight.SharedProps.Caption = "Rotate Right";
			buttonActionsRotateRight.SharedProps.Category = "Actions";
			buttonActionsRotateRight.SharedProps.ToolTipText = "Rotate Right 90°";
			appearance28.Image = ( (object)( resources.GetObject( "appearance28.Image" ) ) );
			buttonActionsRotateLeft.SharedProps.AppearancesSmall.Appearance = appearance28;
			buttonActionsRotateLeft.SharedProps.Caption = "Rotate Left";
			buttonActionsRotateLeft.SharedProps.Category = "Actions";
			buttonActionsRotateLeft.SharedProps.ToolTipText = "Rotate Left 90°";
			studcShowGrid1_1.Checked = true;
			appearance29.Image = ( (object)( resources.GetObject( "appearance29.Image" ) ) );
			studcShowGrid1_1.SharedProps.AppearancesSmall.Appearance = appearance29;
			studcShowGrid1_1.SharedProps.Caption = "Show Grid";
			studcShowGrid1_1.SharedProps.Category = "Actions";
			studcShowGrid1_1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
			appearance30.Image = ( (object)( resources.GetObject( "appearance30.Image" ) ) );
			buttonActionsUndo.SharedProps.AppearancesSmall.Appearance = appearance30;
			buttonActionsUndo.SharedProps.Caption = "Undo";
			buttonActionsUndo.SharedProps.Category = "Actions";
			buttonActionsUndo.SharedProps.Enabled = false;
			buttonActionsUndo.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			appearance31.Image = ( (object)( resources.GetObject( "appearance31.Image" ) ) );
			buttonActionsRedo.SharedProps.AppearancesSmall.Appearance = appearance31;
			buttonActionsRedo.SharedProps.Caption = "Redo";
			buttonActionsRedo.SharedProps.Category = "Actions";
			buttonActionsRedo.SharedProps.Enabled = false;
			buttonActionsRedo.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
			studcGradient_Horizontal_Tool1.OptionSetKey = "GradientStyles";
			appearance32.Image = ( (object)( resources.GetObject( "appearance32.Image" ) ) );
			studcGradient_Horizontal_Tool1.SharedProps.AppearancesSmall.Appearance = appearance32;
			studcGradient_Horizontal_Tool1.SharedProps.Caption = "Horizontal";
			studcGradient_Horizontal_Tool1.SharedProps.Category = "Gradient Styles";
			studcGradient_Vertical_Tool1.OptionSetKey = "GradientStyles";
			appearance33.Image = ( (object)( resources.GetObject( "appearance33.Image" ) ) );
			studcGradient_Vertical_Tool1.SharedProps.AppearancesSmall.Appearance = appearance33;
			studcGradient_Vertical_Tool1.SharedProps.Caption = "Vertical";
			studcGradient_Vertical_Tool1.SharedProps.Category = "Gradient Styles";
			studcGradient_Horizontal_Bump_Tool1.OptionSetKey = "GradientStyles";
			appearance34.Image = ( (object)( resources.GetObject( "appearance34.Image" ) ) );
			studcGradient_Horizontal_Bump_Tool1.SharedProps.AppearancesSmall.Appearance = appearance34;
			studcGradient_Horizontal_Bump_Tool1.SharedProps.Caption = "HorizontalBump";
			studcGradient_Horizontal_Bump_Tool1.SharedProps.Category = "Gradient Styles";
			studcGradient_Vertical_Bump_Tool1.OptionSetKey = "GradientStyles";
			appearance35.Image = ( (object)( resources.GetObject( "appearance35.Image" ) ) );
			studcGradient_Vertical_Bump_Tool1.SharedProps.AppearancesSmall.Appearance = appearance35;
			studcGradient_Vertical_Bump_Tool1.SharedProps.Caption = "VerticalBump";
			studcGradient_Vertical_Bump_Tool1.SharedProps.Category = "Gradient Styles";
			studcGradient_Forward_Diagonal_Tool1.OptionSetKey = "GradientStyles";
			appearance36.Image = ( (object)( resources.GetObject( "appearance36.Image" ) ) );
			studcGradient_Forward_Diagonal_Tool1.SharedProps.AppearancesSmall.Appearance = appearance36;
			studcGradient_Forward_Diagonal_Tool1.SharedProps.Caption = "ForwardDiagonal";
			studcGradient_Forward_Diagonal_Tool1.SharedProps.Category = "Gradient Styles";
			studcGradient_Backward_Diagnonal1.OptionSetKey = "GradientStyles";
			appearance37.Image = ( (object)( resources.GetObject( "appearance37.Image" ) ) );
			studcGradient_Backward_Diagnonal1.SharedProps.AppearancesSmall.Appearance = appearance37;
			studcGradient_Backward_Diagnonal1.SharedProps.Caption = "BackwardDiagonal";
			studcGradient_Backward_Diagnonal1.SharedProps.Category = "Gradient Styles";
			studcGradient_Circular_Tool1.OptionSetKey = "GradientStyles";
			appearance38.Image = ( (object)( resources.GetObject( "appearance38.Image" ) ) );
			studcGradient_Circular_Tool1.SharedProps.AppearancesSmall.Appearance = appearance38;
			studcGradient_Circular_Tool1.SharedProps.Caption = "Circular";
			studcGradient_Circular_Tool1.SharedProps.Category = "Gradient Styles";
			studcGradient_Elliptical_Tool1.OptionSetKey = "GradientStyles";
			appearance39.Image = ( (object)( resources.GetObject( "appearance39.Image" ) ) );
			studcGradient_Elliptical_Tool1.SharedProps.AppearancesSmall.Appearance = appearance39;
			studcGradient_Elliptical_Tool1.SharedProps.Caption = "Elliptical";
			studcGradient_Elliptical_Tool1.SharedProps.Category = "Gradient Styles";
			studcGradient_Rectangular_Tool1.OptionSetKey = "GradientStyles";
			appearance40.Image = ( (object)( resources.GetObject( "appearance40.Image" ) ) );
			studcGradient_Rectangular_Tool1.SharedProps.AppearancesSmall.Appearance = appearance40;
			studcGradient_Rectangular_Tool1.SharedProps.Caption = "Rectangular";
			studcGradient_Rectangular_Tool1.SharedProps.Category = "Gradient Styles";
			spcbrdSmallSquare1.OptionSetKey = "BrushSizes";
			appearance41.Image = ( (object)( resources.GetObject( "appearance41.Image" ) ) );
			spcbrdSmallSquare1.SharedProps.AppearancesSmall.Appearance = appearance41;
			spcbrdSmallSquare1.SharedProps.Caption = "Small Square";
			spcbrdSmallSquare1.SharedProps.Category = "Brush Sizes";
			spcbrdSmallSquare1.Tag = 1;
			spcbrdMediumSquare1.OptionSetKey = "BrushSizes";
			appearance42.Image = ( (object)( resources.GetObject( "appearance42.Image" ) ) );
			spcbrdMediumSquare1.SharedProps.AppearancesSmall.Appearance = appearance42;
			spcbrdMediumSquare1.SharedProps.Caption = "Medium Square";
			spcbrdMediumSquare1.SharedProps.Category = "Brush Sizes";
			spcbrdMediumSquare1.Tag = 3;
			spcbrdMediumSquare1.Checked = true;
			spcbrdLargeSquare1.OptionSetKey = "BrushSizes";
			appearance43.Image = ( (object)( resources.GetObject( "appearance43.Image" ) ) );
			spcbrdLargeSquare1.SharedProps.AppearancesSmall.Appearance = appearance43;
			spcbrdLargeSquare1.SharedProps.Caption = "Large Square";
			spcbrdLargeSquare1.SharedProps.Category = "Brush Sizes";
			spcbrdLargeSquare1.Tag = 5;
			spcbrdXLargeSquare1.OptionSetKey = "BrushSizes";
			appearance44.Image = ( (object)( resources.GetObject( "appearance44.Image" ) ) );
			spcbrdXLargeSquare1.SharedProps.AppearancesSmall.Appearance = appearance44;
			spcbrdXLargeSquare1.SharedProps.Caption = "Extra Large Square";
			spcbrdXLargeSquare1.SharedProps.Category = "Brush Sizes";
			spcbrdXLargeSquare1.Tag = 7;
            appearance45.Image = ( (object)( resources.GetObject( "appearance45.Image" ) ) );
			studcBold_1.SharedProps.AppearancesSmall.Appearance = appearance45;
			studcBold_1.SharedProps.Caption = "Bold";
			studcBold_1.SharedProps.Category = "Text Tools";
            appearance46.Image = ( (object)( resources.GetObject( "appearance46.Image" ) ) );
			studcItalic1.SharedProps.AppearancesSmall.Appearance = appearance46;
			studcItalic1.SharedProps.Caption = "Italic";
			studcItalic1.SharedProps.Category = "Text Tools";
            appearance47.Image = ( (object)( resources.GetObject( "appearance47.Image" ) ) );
			studcUnderlined1.SharedProps.AppearancesSmall.Appearance = appearance47;
			studcUnderlined1.SharedProps.Caption = "Underlined";
			studcUnderlined1.SharedProps.Category = "Text Tools";
			flstFonts1.SharedProps.Caption = "Font:";
			flstFonts1.SharedProps.Category = "Text Tools";
			flstFonts1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			popmenuActionsGradient1.AllowTearaway = true;
			popmenuActionsGradient1.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.SegmentedStateButton;
			popmenuActionsGradient1.SharedProps.Caption = "GradientStyle";
			popmenuActionsGradient1.SharedProps.Category = "Gradient Styles";
			popmenuActionsGradient1.Tools.AddRange( new ToolBase[] {
            studcGradient_Horizontal1,
            studcGradient_Vertical1,
            studcGradient_Horizontal_Bump1,
            studcGradient_Vertical_Bump1,
            studcGradient_Forward_Diagonal1,
            studcGradient_Backward_Diagnonal,
            studcGradient_Rectangular1,
            studcGradient_Circular1,
            studcGradient_Elliptical1} );
			spcbrdBrushSizeMenu.AllowTearaway = true;
			spcbrdBrushSizeMenu.SharedProps.Caption = "Brush Size";
			spcbrdBrushSizeMenu.SharedProps.Category = "Brush Sizes";
			spcbrdBrushSizeMenu.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			spcbrdMediumSquare.Checked = true;
			spcbrdBrushSizeMenu.Tools.AddRange( new ToolBase[] {
            spcbrdSmallSquare,
            spcbrdMediumSquare,
            spcbrdLargeSquare,
            spcbrdXLargeSquare,
            spcbrdBrushSizeSmCirc,
            spcbrdBrushSizeMedCirc,
            spcbrdBrushSizeLargeCirc,
            spcbrdBrushSizeXLargeCirc} );
			appearance48.Image = ( (object)( resources.GetObject( "appearance48.Image" ) ) );
			buttonToolsMoveUp_1.SharedProps.AppearancesSmall.Appearance = appearance48;
			buttonToolsMoveUp_1.SharedProps.Caption = "Move Up";
			buttonToolsMoveUp_1.SharedProps.Category = "Move Image";
			appearance49.Image = ( (object)( resources.GetObject( "appearance49.Image" ) ) );
			buttonToolsMoveDown_1.SharedProps.AppearancesSmall.Appearance = appearance49;
			buttonToolsMoveDown_1.SharedProps.Caption = "Move Down";
			buttonToolsMoveDown_1.SharedProps.Category = "Move Image";
			appearance50.Image = ( (object)( resources.GetObject( "appearance50.Image" ) ) );
			buttonToolsMoveLeft_1.SharedProps.AppearancesSmall.Appearance = appearance50;
			buttonToolsMoveLeft_1.SharedProps.Caption = "Move Left";
			buttonToolsMoveLeft_1.SharedProps.Category = "Move Image";
			appearance51.Image = ( (object)( resources.GetObject( "appearance51.Image" ) ) );
			buttonToolsMoveRight_1.SharedProps.AppearancesSmall.Appearance = appearance51;
			buttonToolsMoveRight_1.SharedProps.Caption = "Move Right";
			buttonToolsMoveRight_1.SharedProps.Category = "Move Image";
			popmenuToolsMoveTool.AllowTearaway = true;
			popmenuToolsMoveTool.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
			popmenuToolsMoveTool.SharedProps.Caption = "Move Image";
			popmenuToolsMoveTool.SharedProps.Category = "Menus";
			popmenuToolsMoveTool.Tools.AddRange( new ToolBase[] {
            buttonToolsMoveUp,
            buttonToolsMoveDown,
            buttonToolsMoveLeft,
            buttonToolsMoveRight} );
			appearance52.Image = ( (object)( resources.GetObject( "appearance52.Image" ) ) );
			buttonActionsZoomIn.SharedProps.AppearancesSmall.Appearance = appearance52;
			buttonActionsZoomIn.SharedProps.Caption = "Zoom In";
			buttonActionsZoomIn.SharedProps.Category = "Actions";
			buttonActionsZoomIn.SharedProps.Enabled = false;
			appearance53.Image = ( (object)( resources.GetObject( "appearance53.Image" ) ) );
			buttonActionsZoomOut.SharedProps.AppearancesSmall.Appearance = appearance53;
			buttonActionsZoomOut.SharedProps.Caption = "Zoom Out";
			buttonActionsZoomOut.SharedProps.Category = "Actions";
			buttonActionsZoomOut.SharedProps.Enabled = false;
			appearance54.Image = ( (object)( resources.GetObject( "appearance54.Image" ) ) );
			studcActionsZoomFit.SharedProps.AppearancesSmall.Appearance = appearance54;
			studcActionsZoomFit.SharedProps.Caption = "Zoom Fit";
			studcActionsZoomFit.SharedProps.Category = "Actions";
			studcActionsZoomFit.SharedProps.Shortcut = System.Windows.Forms.Shortcut.Ctrl0;
			appearance55.Image = ( (object)( resources.GetObject( "appearance55.Image" ) ) );
			buttonActionsInvertColors.SharedProps.AppearancesSmall.Appearance = appearance55;
			buttonActionsInvertColors.SharedProps.Caption = "Invert Colors";
			buttonActionsInvertColors.SharedProps.Category = "Actions";
			btnACTSelForeColor.AllowTearaway = true;
			btnACTSelForeColor.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
			appearance56.Image = ( (object)( resources.GetObject( "appearance56.Image" ) ) );
			btnACTSelForeColor.SharedProps.AppearancesSmall.Appearance = appearance56;
			btnACTSelForeColor.SharedProps.Caption = "ForeColor";
			btnACTSelForeColor.SharedProps.Category = "Format";
			btnACTSelForeColor.ShowAutomaticColor = false;
			btnACTSelForeColor.ShowTransparentColor = true;
			btnACTSelBackColor.AllowTearaway = true;
			btnACTSelBackColor.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
			appearance57.Image = ( (object)( resources.GetObject( "appearance57.Image" ) ) );
			btnACTSelBackColor.SharedProps.AppearancesSmall.Appearance = appearance57;
			btnACTSelBackColor.SharedProps.Caption = "BackColor";
			btnACTSelBackColor.SharedProps.Category = "Format";
			btnACTSelBackColor.ShowAutomaticColor = false;
			btnACTSelBackColor.ShowTransparentColor = true;
			appearance58.Image = ( (object)( resources.GetObject( "appearance58.Image" ) ) );
			buttonCaptureImage.SharedProps.AppearancesSmall.Appearance = appearance58;
			buttonCaptureImage.SharedProps.Caption = "Capture Image";
			buttonCaptureImage.SharedProps.Category = "Actions";
			studcBrushSizeSmCirc_1.OptionSetKey = "BrushSizes";
			appearance59.Image = ( (object)( resources.GetObject( "appearance59.Image" ) ) );
			studcBrushSizeSmCirc_1.SharedProps.AppearancesSmall.Appearance = appearance59;
			studcBrushSizeSmCirc_1.SharedProps.Caption = "Small Circle";
			studcBrushSizeSmCirc_1.SharedProps.Category = "Brush Sizes";
			studcBrushSizeMedCirc_1.OptionSetKey = "BrushSizes";
			appearance60.Image = ( (object)( resources.GetObject( "appearance60.Image" ) ) );
			studcBrushSizeMedCirc_1.SharedProps.AppearancesSmall.Appearance = appearance60;
			studcBrushSizeMedCirc_1.SharedProps.Caption = "Medium Circle";
			studcBrushSizeMedCirc_1.SharedProps.Category = "Brush Sizes";
			studcBrushSizeLargeCirc.OptionSetKey = "BrushSizes";
			appearance61.Image = ( (object)( resources.GetObject( "appearance61.Image" ) ) );
			studcBrushSizeLargeCirc.SharedProps.AppearancesSmall.Appearance = appearance61;
			studcBrushSizeLargeCirc.SharedProps.Caption = "Large Circle";
			studcBrushSizeLargeCirc.SharedProps.Category = "Brush Sizes";
			studcBrushSizeXLargeCirc.OptionSetKey = "BrushSizes";
			appearance62.Image = ( (object)( resources.GetObject( "appearance62.Image" ) ) );
			studcBrushSizeXLargeCirc.SharedProps.AppearancesSmall.Appearance = appearance62;
			studcBrushSizeXLargeCirc.SharedProps.Caption = "Extra Large Circle";
			studcBrushSizeXLargeCirc.SharedProps.Category = "Brush Sizes";
			cmbbFontSizes1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			cmbbFontSizes1.SharedProps.Caption = "Font Size:";
			cmbbFontSizes1.SharedProps.Category = "Text Tools";
			cmbbFontSizes1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			valBrushSizes.DropDownListMinWidth = 0;
			valBrushSize6.DataValue = ( (float)( 6F ) );
			valBrushSize8.DataValue = ( (float)( 8F ) );
			valBrushSize9.DataValue = ( (float)( 9F ) );
			valBrushSize10.DataValue = ( (float)( 10F ) );
			valBrushSize10_5.DataValue = ( (float)( 10.5F ) );
			valBrushSize11.DataValue = ( (float)( 11F ) );
			valBrushSize12.DataValue = ( (float)( 12F ) );
			valBrushSize14.DataValue = ( (float)( 14F ) );
			valBrushSize16.DataValue = ( (float)( 16F ) );
			valBrushSizes.ValueListItems.Add( valBrushSize6 );
			valBrushSizes.ValueListItems.Add( valBrushSize8 );
			valBrushSizes.ValueListItems.Add( valBrushSize9 );
			valBrushSizes.ValueListItems.Add( valBrushSize10 );
			valBrushSizes.ValueListItems.Add( valBrushSize10_5 );
			valBrushSizes.ValueListItems.Add( valBrushSize11 );
			valBrushSizes.ValueListItems.Add( valBrushSize12 );
			valBrushSizes.ValueListItems.Add( valBrushSize14 );
			valBrushSizes.ValueListItems.Add( valBrushSize16 );

			cmbbFontSizes1.ValueList = valBrushSizes;

			cmbbFontSizes1.VerticalDisplayStyle = Infragistics.Win.UltraWinToolbars.VerticalDisplayStyle.Hide;
			studcEraser1_2.OptionSetKey = "DrawingTool";
			appearance63.Image = ( (object)( resources.GetObject( "appearance63.Image" ) ) );
			studcEraser1_2.SharedProps.AppearancesSmall.Appearance = appearance63;
			studcEraser1_2.SharedProps.Caption = "Erase Color";
			studcEraser1_2.SharedProps.Category = "Tools";
			studcSmall_Eraser_Tool_1.Checked = true;
			studcSmall_Eraser_Tool_1.OptionSetKey = "EraserSize";
			appearance64.Image = ( (object)( resources.GetObject( "appearance64.Image" ) ) );
			studcSmall_Eraser_Tool_1.SharedProps.AppearancesSmall.Appearance = appearance64;
			studcSmall_Eraser_Tool_1.SharedProps.Caption = "Small Eraser";
			studcSmall_Eraser_Tool_1.SharedProps.Category = "Eraser Brush Size";
			studcMedium_Eraser_Tool_1.OptionSetKey = "EraserSize";
			appearance65.Image = ( (object)( resources.GetObject( "appearance65.Image" ) ) );
			studcMedium_Eraser_Tool_1.SharedProps.AppearancesSmall.Appearance = appearance65;
			studcMedium_Eraser_Tool_1.SharedProps.Caption = "Medium Eraser";
			studcMedium_Eraser_Tool_1.SharedProps.Category = "Eraser Brush Size";
			studcLargeEraser1.OptionSetKey = "EraserSize";
			appearance66.Image = ( (object)( resources.GetObject( "appearance66.Image" ) ) );
			studcLargeEraser1.SharedProps.AppearancesSmall.Appearance = appearance66;
			studcLargeEraser1.SharedProps.Caption = "Large Eraser";
			studcLargeEraser1.SharedProps.Category = "Eraser Brush Size";
			studcBtnXLargeEraser.OptionSetKey = "EraserSize";
			appearance67.Image = ( (object)( resources.GetObject( "appearance67.Image" ) ) );
			studcBtnXLargeEraser.SharedProps.AppearancesSmall.Appearance = appearance67;
			studcBtnXLargeEraser.SharedProps.Caption = "Extra Large Eraser";
			studcBtnXLargeEraser.SharedProps.Category = "Eraser Brush Size";
			popmenuToolsEraser.SharedProps.Caption = "Eraser Size";
			popmenuToolsEraser.SharedProps.Category = "Eraser Brush Size";
			popmenuToolsEraser.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			studcSmall_Eraser_Tool.Checked = true;
			popmenuToolsEraser.Tools.AddRange( new ToolBase[] {
            studcSmall_Eraser_Tool,
            studcMedium_Eraser_Tool,
            studcLargeEraser,
            studcBtnXLarge_Eraser} );
			popmenuEdit.SharedProps.Caption = "&Edit";
			popmenuEdit.SharedProps.Category = "Menus";
			buttonActionsCut1.InstanceProps.IsFirstInGroup = true;
			popmenuEdit.Tools.AddRange( new ToolBase[] {
            buttonActionsUndo1,
            buttonActionsRedo1,
            buttonActionsCut1,
            buttonActionsCopy1,
            buttonActionsPaste1} );
			popmenuView.SharedProps.Caption = "&View";
			popmenuView.SharedProps.Category = "Menus";
			studcShowGrid.Checked = true;
			buttonActionsZoomIn_1.InstanceProps.IsFirstInGroup = true;
			studcStatusBar.Checked = true;
			studcStatusBar.InstanceProps.IsFirstInGroup = true;
			studcStatusBar.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			popmenuView.Tools.AddRange( new ToolBase[] {
            studcShowGrid,
            buttonActionsZoomIn_1,
            buttonActionsZoomOut_1,
            studcActionsZoomFit_1,
            studcStatusBar} );
			popmenuTools.SharedProps.Caption = "&Tools";
			popmenuTools.SharedProps.Category = "Menus";
			popmenuTools.Tools.AddRange( new ToolBase[] {
            studcSelect,
            studcColSel,
            popmenEraser,
            studcFill,
            studcDraw,
            popmenImgStyle,
            popmenImgBrushStyle,
            studcAir,
            studcLine,
            studcArc,
            studcText,
            studcHollowRect,
            studcRect,
            studcRectangle,
            studcHollow,
            studcEllipse,
            studcEllip} );
			studcStatusBarView.Checked = true;
			studcStatusBarView.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			studcStatusBarView.SharedProps.Caption = "StatusBar";
			studcStatusBarView.SharedProps.Category = "View";
			popmenuImage.SharedProps.Caption = "&Image";
			popmenuImage.SharedProps.Category = "Menus";
			popmenuImage.AllowTearaway = true;
			btnImgFg.InstanceProps.IsFirstInGroup = true;
			buttonImgCapture.InstanceProps.IsFirstInGroup = true;
			popmenuImage.Tools.AddRange( new ToolBase[] {
            buttonImgVert,
            buttonImgHorz,
            buttonImgLeft,
            buttonImgRight,
            popmenImgMove,
            btnImgFg,
            btnImgBg,
            popmenImgPalette,
            buttonImgInvert,
            buttonImgCapture,
            btnClearImg,
            btnImgSize} );
			popmenuPalette.SharedProps.Caption = "&Palette";
			popmenuPalette.SharedProps.Category = "Menus";
			studcStandard.Checked = true;
			studcStandard.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			studcC16.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			studcWebSafeColors.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			studcHSL.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			studcGrayScale.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			popmenuPalette.Tools.AddRange( new ToolBase[] {
            studcStandard,
            studcC16,
            studcWebSafeColors,
            studcHSL,
            studcGrayScale} );
			studcStandardPal.Checked = true;
			studcStandardPal.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			studcStandardPal.OptionSetKey = "Palette";
			studcStandardPal.SharedProps.Caption = "&Standard";
			studcStandardPal.SharedProps.Category = "Palette";
			studcGrayScalePal.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			studcGrayScalePal.OptionSetKey = "Palette";
			studcGrayScalePal.SharedProps.Caption = "&Gray Scale";
			studcGrayScalePal.SharedProps.Category = "Palette";
			studcWebSafeColorsPal.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			studcWebSafeColorsPal.OptionSetKey = "Palette";
			studcWebSafeColorsPal.SharedProps.Caption = "&Web Safe Colors";
			studcWebSafeColorsPal.SharedProps.Category = "Palette";
			studcHSLPal.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			studcHSLPal.OptionSetKey = "Palette";
			studcHSLPal.SharedProps.Caption = "HSL Colors";
			studcHSLPal.SharedProps.Category = "Palette";
			studcC16Pal.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			studcC16Pal.OptionSetKey = "Palette";
			studcC16Pal.SharedProps.Caption = "16 Colors";
			studcC16Pal.SharedProps.Category = "Palette";
			popmenImgEraser.SharedProps.Caption = "&Eraser";
			popmenImgEraser.SharedProps.Category = "Menus";
			popmenImgEraser.Tools.AddRange( new ToolBase[] {
            studcBtnImgRectTool,
            studcEraseColor,
            popmenEraserSize} );
			buttonClearImage.SharedProps.Caption = "&Clear Image";
			buttonClearImage.SharedProps.Category = "Actions";
			buttonClearImage.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			popmenuFile.SharedProps.Caption = "&File";
			popmenuFile.SharedProps.Category = "Menus";
			buttonFileSaveCopyAs.InstanceProps.IsFirstInGroup = true;
			buttonFileExit.InstanceProps.IsFirstInGroup = true;
			popmenuFile.Tools.AddRange( new ToolBase[] {
            buttonFileNew,
            buttonFileOpen,
            buttonFileSaveCopyAs,
            buttonFileExit} );
			popmenModeRectangle.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.SegmentedStateButton;
			popmenModeRectangle.SharedProps.Caption = CustomizeDialogImageEditor.RectangleMenuToolKey;
			popmenModeRectangle.SharedProps.Category = "Tools";
			popmenModeRectangle.Tools.AddRange( new ToolBase[] {
            studcDrawRectangleHollow,
            studcDrawRectangleFilled,
            studcrawRectangleFilledHollow} );
			popmenEllipse.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.SegmentedStateButton;
			popmenEllipse.SharedProps.Caption = CustomizeDialogImageEditor.EllipseMenuToolKey;
			popmenEllipse.SharedProps.Category = "Tools";
			popmenEllipse.Tools.AddRange( new ToolBase[] {
            studcDrawEllipseHollow,
            studcDrawEllipseFilled,
            studcDrawEllipseFilledHollow} );
			btnFileNew.SharedProps.Caption = "&New...";
			btnFileNew.SharedProps.Category = "File";
			btnFileNew.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			btnFileOpen.SharedProps.Caption = "&Open...";
			btnFileOpen.SharedProps.Category = "File";
			btnFileOpen.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			btnFileExit.SharedProps.Caption = "E&xit";
			btnFileExit.SharedProps.Category = "File";
			btnFileSaveCopyAs.SharedProps.Caption = "&Save Copy As...";
			btnFileSaveCopyAs.SharedProps.Category = "File";
			btnImgSize1.SharedProps.Caption = "&Image Size...";
			btnImgSize1.SharedProps.Category = "Actions";
			btnImgSize1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
			this.tbmImageEditor.Tools.AddRange( new ToolBase[] {
            studcPencil1_1,
            studcLine1_1,
            studcDraw_Arc_Tool1_1,
            studcBrush1_1,
            studcDraw_Rectangle_Hollow_Tool1,
            studcDraw_Rectangle_Hollow_Solid_Tool1,
            studcEllipse_Hollow_Tool1,
            studcEllipse_Hollow_Solid_Tool1,
            studcEraser1_1,
            studcDraw_Airbrush_Tool1_1,
            studcDraw_Text_Tool1_1,
            studcEllipse_Filled_Tool1,
            studcDraw_Rectangle_Filled_Tool1,
            studcDraw_Rectangle_Round_Hollow_Tool1,
            studcDraw_Rectangle_Round_Hollow_Solid_Tool1,
            studcDraw_Rectangle_Round_Filled_Tool1,
            studcRectangleSelect1_1,
            studcIrreguralSelect1,
            studcColorSelect1_1,
            studcFillTool1_1,
            studcIrreguralSelect1_1,
            buttonActionsCut,
            buttonActionsCopy,
            buttonActionsPaste,
            buttonActionsFlipVertical,
            buttonActionsFlipHorizontal,
            buttonActionsRotateRight,
            buttonActionsRotateLeft,
            studcShowGrid1_1,
            buttonActionsUndo,
            buttonActionsRedo,
            studcGradient_Horizontal_Tool1,
            studcGradient_Vertical_Tool1,
            studcGradient_Horizontal_Bump_Tool1,
            studcGradient_Vertical_Bump_Tool1,
            studcGradient_Forward_Diagonal_Tool1,
            studcGradient_Backward_Diagnonal1,
            studcGradient_Circular_Tool1,
            studcGradient_Elliptical_Tool1,
            studcGradient_Rectangular_Tool1,
            spcbrdSmallSquare1,
            spcbrdMediumSquare1,
            spcbrdLargeSquare1,
            spcbrdXLargeSquare1,
            studcBold_1,
            studcItalic1,
            studcUnderlined1,
            flstFonts1,
            popmenuActionsGradient1,
            spcbrdBrushSizeMenu,
            buttonToolsMoveUp_1,
            buttonToolsMoveDown_1,
            buttonToolsMoveLeft_1,
            buttonToolsMoveRight_1,
            popmenuToolsMoveTool,
            buttonActionsZoomIn,
            buttonActionsZoomOut,
            studcActionsZoomFit,
            buttonActionsInvertColors,
            btnACTSelForeColor,
            btnACTSelBackColor,
            buttonCaptureImage,
            studcBrushSizeSmCirc_1,
            studcBrushSizeMedCirc_1,
            studcBrushSizeLargeCirc,
            studcBrushSizeXLargeCirc,
            cmbbFontSizes1,
            studcEraser1_2,
            studcSmall_Eraser_Tool_1,
            studcMedium_Eraser_Tool_1,
            studcLargeEraser1,
            studcBtnXLargeEraser,
            popmenuToolsEraser,
            popmenuEdit,
            popmenuView,
            popmenuTools,
            studcStatusBarView,
            popmenuImage,
            popmenuPalette,
            studcStandardPal,
            studcGrayScalePal,
            studcWebSafeColorsPal,
            studcHSLPal,
            studcC16Pal,
            popmenImgEraser,
            buttonClearImage,
            popmenuFile,
            popmenModeRectangle,
            popmenEllipse,
            btnFileNew,
            btnFileOpen,
            btnFileExit,
            btnFileSaveCopyAs,
            btnImgSize1} );
			this.tbmImageEditor.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler( this.tbmImageEditor_ToolClick );
			this.tbmImageEditor.ToolKeyPress += new Infragistics.Win.UltraWinToolbars.ToolKeyPressEventHandler( this.tbmImageEditor_ToolKeyPress );
			this.tbmImageEditor.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler( this.tbmImageEditor_ToolValueChanged );
			// 
			// Form1_Fill_Panel
			// 
			this.Form1_Fill_Panel.Controls.AddRange( new System.Windows.Forms.Control[] {
            this.imgEditor,
            this.picPreview,
            this.spltVertical,
            this.pnlPalette} );
			this.Form1_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.Form1_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Form1_Fill_Panel.Location = new System.Drawing.Point( 0, 25 );
			this.Form1_Fill_Panel.Name = "Form1_Fill_Panel";
			this.Form1_Fill_Panel.Size = new System.Drawing.Size( 443, 351 );
			this.Form1_Fill_Panel.TabIndex = 0;
			// 
			// imgEditor
			// 
			this.imgEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imgEditor.Location = new System.Drawing.Point( 114, 0 );
			this.imgEditor.MagnificationLevel = 18.16667F;
			this.imgEditor.Name = "imgEditor";
			this.imgEditor.Size = new System.Drawing.Size( 329, 351 );
			this.imgEditor.TabIndex = 0;
			this.imgEditor.MagnificationLevelChanged += new System.EventHandler( this.imgEditor_MagnificationLevelChanged );
			this.imgEditor.EditModeChanged += new System.EventHandler( this.imgEditor_EditModeChanged );
			this.imgEditor.DuringImageEdit += new Infragistics.Win.UltraImageEditor.DuringImageEditEventHandler( this.imgEditor_DuringImageEdit );
			this.imgEditor.ColorSelectColorChanged += new Infragistics.Win.UltraImageEditor.ColorSelectedEventHandler( this.imgEditor_ColorSelectColorChanged );
			this.imgEditor.DrawingFontChanged += new Infragistics.Win.UltraImageEditor.DrawingFontChangedEventHandler( this.imgEditor_DrawingFontChanged );
			this.imgEditor.MouseVirtualPositionChanged += new Infragistics.Win.UltraImageEditor.MouseVirtualPositionChangedEventHandler( this.imgEditor_MouseVirtualPositionChanged );
			this.imgEditor.AfterImageEdited += new Infragistics.Win.UltraImageEditor.AfterImageEditedEventHandler( this.imgEditor_AfterImageEdited );
			// 
			// spltVertical
			// 
			this.spltVertical.Location = new System.Drawing.Point( 108, 0 );
			this.spltVertical.Name = "spltVertical";
			this.spltVertical.Size = new System.Drawing.Size( 6, 351 );
			this.spltVertical.TabIndex = 27;
			this.spltVertical.TabStop = false;
			this.spltVertical.SplitterMoving += new System.Windows.Forms.SplitterEventHandler( this.spltVertical_SplitterMoving );
			// 
			// pnlPalette
			// 
			this.pnlPalette.Controls.AddRange( new System.Windows.Forms.Control[] {
            this.colorPalette,
            this.pnlColorIndicator} );
			this.pnlPalette.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlPalette.Name = "pnlPalette";
			this.pnlPalette.Size = new System.Drawing.Size( 108, 351 );
			this.pnlPalette.TabIndex = 26;
			// 
			// pnlColorIndicator
			// 
			this.pnlColorIndicator.Controls.AddRange( new System.Windows.Forms.Control[] {
            this.colorIndicator} );
			this.pnlColorIndicator.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlColorIndicator.Name = "pnlColorIndicator";
			this.pnlColorIndicator.Size = new System.Drawing.Size( 108, 52 );
			this.pnlColorIndicator.TabIndex = 25;
			this.pnlColorIndicator.Layout += new System.Windows.Forms.LayoutEventHandler( this.pnlColorIndicator_Layout );
			// 
			// _CustomizeDialogImageEditor_Toolbars_Dock_Area_Left
			// 
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 217 ) ) ) ), ( (int)( ( (byte)( 217 ) ) ) ), ( (int)( ( (byte)( 167 ) ) ) ) );
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point( 0, 25 );
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left.Name = "_CustomizeDialogImageEditor_Toolbars_Dock_Area_Left";
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size( 0, 351 );
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left.ToolbarsManager = this.tbmImageEditor;
			// 
			// _CustomizeDialogImageEditor_Toolbars_Dock_Area_Right
			// 
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 217 ) ) ) ), ( (int)( ( (byte)( 217 ) ) ) ), ( (int)( ( (byte)( 167 ) ) ) ) );
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point( 443, 25 );
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right.Name = "_CustomizeDialogImageEditor_Toolbars_Dock_Area_Right";
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size( 37, 351 );
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right.ToolbarsManager = this.tbmImageEditor;
			// 
			// _CustomizeDialogImageEditor_Toolbars_Dock_Area_Top
			// 
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 217 ) ) ) ), ( (int)( ( (byte)( 217 ) ) ) ), ( (int)( ( (byte)( 167 ) ) ) ) );
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top.Name = "_CustomizeDialogImageEditor_Toolbars_Dock_Area_Top";
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size( 480, 25 );
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top.ToolbarsManager = this.tbmImageEditor;
			// 
			// _CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom
			// 
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 217 ) ) ) ), ( (int)( ( (byte)( 217 ) ) ) ), ( (int)( ( (byte)( 167 ) ) ) ) );
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point( 0, 376 );
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom.Name = "_CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom";
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size( 480, 0 );
			this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.tbmImageEditor;
			// 
			// sbMain
			// 
			this.sbMain.Location = new System.Drawing.Point( 0, 372 );
			this.sbMain.Name = "sbMain";
			spImageSize.Key = "ImageSize";
			spRGB.Width = 105;
			spImageSize.Text = "W: {0} H: {1}";
			spImageSize.WrapText = Infragistics.Win.DefaultableBoolean.False;
			spMouseLocation.Key = "Location";
			spRGB.Width = 105;
			spMouseLocation.Text = "X: {0} Y: {1}";
			spMouseLocation.WrapText = Infragistics.Win.DefaultableBoolean.False;
			spRGB.Key = "RGB";
			spRGB.Width = 135;
			spRGB.Text = "R: {0} G: {1} B:{2}";
			spRGB.WrapText = Infragistics.Win.DefaultableBoolean.False;
			spHLS.Key = "HLS";
			spHLS.Text = "H: {0} L: {1} S:{2}";
			spHLS.WrapText = Infragistics.Win.DefaultableBoolean.False;
			spHLS.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
			this.sbMain.Panels.AddRange( new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            spImageSize,
            spMouseLocation,
            spRGB,
            spHLS} );
			this.sbMain.Size = new System.Drawing.Size( 480, 26 );
			this.sbMain.TabIndex = 5;
			this.sbMain.SizeGripVisible = Infragistics.Win.DefaultableBoolean.True;
			this.sbMain.Text = "ultraStatusBar1";
			// 
			// saveFileDlg
			// 
			this.saveFileDlg.FileName = "doc1";
			// 
			// CustomizeDialogImageEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.ClientSize = new System.Drawing.Size( 480, 398 );
			this.Controls.AddRange( new System.Windows.Forms.Control[] {
            this.Form1_Fill_Panel,
            this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Left,
            this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Right,
            this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Top,
            this._CustomizeDialogImageEditor_Toolbars_Dock_Area_Bottom,
            this.sbMain} );
			this.MinimizeBox = false;
			this.Name = "CustomizeDialogImageEditor";
			this.Text = "Image Editor";
			this.Load += new System.EventHandler( this.Form1_Load );
			( (System.ComponentModel.ISupportInitialize)this.tbmImageEditor ).EndInit();
			this.Form1_Fill_Panel.ResumeLayout( false );
			this.pnlPalette.ResumeLayout( false );
			this.pnlColorIndicator.ResumeLayout( false );
			this.ResumeLayout( false );

		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			bool wasRestored = LoadPreviousState();

			// initialize the locations of the color picker of the left pane to
			// prevent the odd drawing when the app started up
			this.colorIndicator.Location = new System.Drawing.Point( -10000, -10000 );
			this.colorPalette.Location = new System.Drawing.Point( -10000, -10000 );
			this.picPreview.Location = new System.Drawing.Point( -10000, -10000 );

			// display the current font in the ribbon.
			this.GetImageEditorFont( this.imgEditor.DrawingFont );

			// Synchronize the colors showing in the Chooser, Indicator, and Popup.
			this.SynchronizeColors( this.imgEditor.DrawingBackColor, Infragistics.Win.UltraImageEditor.ImageEditColorType.BackColor );
			this.SynchronizeColors( this.imgEditor.DrawingForeColor, Infragistics.Win.UltraImageEditor.ImageEditColorType.ForeColor );

			// Set the image on the pop-up menu.
			OptionSet gradientStyles = tbmImageEditor.OptionSets[ "GradientStyles" ];
			PopupMenuTool gradientMenu = this.tbmImageEditor.Tools[ "GradientStyle" ] as PopupMenuTool;
			InitializeMenuImageFromKey( gradientMenu, ( gradientStyles.SelectedTool != null ) ? gradientStyles.SelectedTool : this.tbmImageEditor.Tools[ "GradientHorizontal" ] );
			if ( !wasRestored )
			{
				InitializeMenuImageFromKey( this.tbmImageEditor.Tools[ "Move Image" ] as PopupMenuTool, this.tbmImageEditor.Tools[ "Move Up" ] );
			}
			
			if ( !wasRestored )
			{
				InitializeMenuImageFromKey( this.tbmImageEditor.Tools[ CustomizeDialogImageEditor.RectangleMenuToolKey ] as PopupMenuTool, this.tbmImageEditor.Tools[ "DrawRectangleOutlineTool" ] );
				InitializeMenuImageFromKey( this.tbmImageEditor.Tools[ CustomizeDialogImageEditor.EllipseMenuToolKey ] as PopupMenuTool, this.tbmImageEditor.Tools[ "DrawEllipseOutlineTool" ] );
			}
			this.ProcessBrushSizeToolClick( this.tbmImageEditor.OptionSets[ "BrushSizes" ].SelectedTool );
			this.ProcessEraserSizeToolClick( this.tbmImageEditor.OptionSets[ "EraserSize" ].SelectedTool );

			// Initialize the state of the checked status of the Zoom Fit tool.
			( this.tbmImageEditor.Tools["ZoomFit"] as StateButtonTool ).Checked = this.imgEditor.AutoFitMagnifiedView;

			// Set the enabled status of undo/redo.
			this.tbmImageEditor.Tools["Redo"].SharedProps.Enabled = this.imgEditor.CanRedo;
			this.tbmImageEditor.Tools["Undo"].SharedProps.Enabled = this.imgEditor.CanUndo;

			// Set strings common to all localized versions of the Image Editor dialog
			InitializeDialogStrings();

			Infragistics.Win.AppStyling.StyleUtilities.SynchronizeComponentRoleSettingsOnChildren( this, this.useAppStyling, this.StyleSetName, true, this.styleLibraryName );
		}

		private void tbmImageEditor_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			switch ( e.Tool.Key )
			{
					#region Primary (draw) tools

				case "DrawPointTool":
				case "DrawLineTool":
				case "DrawArcTool":
				case "DrawBrushTool":
				case "EraseTool":
				case "DrawAirbrushTool":
				case "DrawTextTool":
				case "SelectRectangleTool":
				case "ColorSelectTool":
				case "FillTool":
				case "EraseColor":
				{
					Infragistics.Win.UltraImageEditor.ImageEditMode newEditMode = CustomizeDialogImageEditor.GetImageEditMode( e.Tool.Key );

					if ( newEditMode != this.imgEditor.EditMode )
						this.imgEditor.EditMode = newEditMode;

					this.OnEditModeChanged();
					break;
				}

					#endregion Primary (draw) tools

					#region Actions

				case "Cut":
					this.imgEditor.CutToClipboard();
					break;
				case "Copy":
					this.imgEditor.CopyToClipboard();
					break;
				case "Paste":
					this.imgEditor.PasteFromClipboard();
					break;
				case "FlipVertical":
					this.imgEditor.FlipVertically();
					break;
				case "FlipHorizontal":
					this.imgEditor.FlipHorizontally();
					break;
				case "RotateRight":
					this.imgEditor.RotateRight();
					break;
				case "RotateLeft":
					this.imgEditor.RotateLeft();
					break;
				case "GradientHorizontal":
				case "GradientVertical":
				case "GradientHorizontalBump":
				case "GradientVerticalBump":
				case "GradientForwardDiagonal":
				case "GradientBackwardDiagonal":
				case "GradientCircular":
				case "GradientElliptical":
				case "GradientRectangular":
				case "GradientStyle":
				{
					this.ProcessGradientToolClick( e.Tool );
				}
					break;
				case "SmallSquareBrush":
				case "MediumSquareBrush":
				case "LargeSquareBrush":
				case "XLargeSquareBrush":
				case "SmallCircleBrush":
				case "MediumCircleBrush":
				case "LargeCircleBrush":
				case "XLargeCircleBrush":
				{
					this.ProcessBrushSizeToolClick( e.Tool );
				}
					break;
				case "Bold":
					this.SetImageEditorFont();
					break;
				case "Italic":
					this.SetImageEditorFont();
					break;
				case "Underlined":
					this.SetImageEditorFont();
					break;
				case "FontName":
				case "Font Size":
					if ( e.Tool.IsVertical )
					{
                        // Set the font to be the font on the image editor
                        this.fontDlg.Font = imgEditor.DrawingFont;

                        this.fontDlg.Color = this.imgEditor.DrawingForeColor;
						if ( System.Windows.Forms.DialogResult.OK == this.fontDlg.ShowDialog( this ) )
						{
							// display the new font choice.
							this.imgEditor.DrawingFont = fontDlg.Font;

							this.GetImageEditorFont( fontDlg.Font );
							this.SynchronizeColors( fontDlg.Color, Infragistics.Win.UltraImageEditor.ImageEditColorType.ForeColor );
						}
					}
					break;

					#endregion Actions

					#region Shapes

				case "DrawRectangleOutlineTool":
				case "DrawFilledRectangleWithOutlineTool":
				case "DrawFilledRectangleTool":
				case CustomizeDialogImageEditor.RectangleMenuToolKey:
				case "DrawEllipseOutlineTool":
				case "DrawFilledEllipseWithOutlineTool":
				case "DrawFilledEllipseTool":
				case CustomizeDialogImageEditor.EllipseMenuToolKey:
					ProcessShapeToolClick( e.Tool );
					break;

					#endregion Shapes

					#region Move

				case "Move Image":
				case "Move Up":
				case "Move Down":
				case "Move Left":
				case "Move Right":
					this.ProcessMoveToolClick( e.Tool );
					break;

					#endregion Move

					#region Actions (drawing)

				case "ZoomOut":
					this.imgEditor.MagnificationLevel = Math.Max( 1.0f, this.imgEditor.MagnificationLevel - 1.0f );
					e.Tool.ToolbarsManager.Tools[ "ZoomOut" ].SharedProps.Enabled = ( this.imgEditor.MagnificationLevel > 1.0f );
					break;

				case "ZoomIn":
					this.imgEditor.MagnificationLevel++;
					e.Tool.ToolbarsManager.Tools[ "ZoomOut" ].SharedProps.Enabled = true;
					break;

				case "ZoomFit":
				{
					bool zoomToFit = ( e.Tool as StateButtonTool ).Checked;
					this.imgEditor.AutoFitMagnifiedView = zoomToFit;
					e.Tool.ToolbarsManager.Tools[ "ZoomIn" ].SharedProps.Enabled = !zoomToFit;
					e.Tool.ToolbarsManager.Tools[ "ZoomOut" ].SharedProps.Enabled = !zoomToFit;
					break;
				}
					#endregion Actions (drawing)

					#region Eraser

				case "EraseBrushSizeSmall":
				case "EraseBrushSizeMedium":
				case "EraseBrushSizeLarge":
				case "EraseBrushSizeXLarge":
				{
					this.ProcessEraserSizeToolClick( e.Tool );
				}
					break;

					#endregion Eraser

					#region Actions (show grid)

				case "ShowGrid":
					{
						this.imgEditor.DrawPixelGrid = ( e.Tool as StateButtonTool ).Checked;
					}
					break;

					#endregion Actions (show grid)

					#region Edit

				case "Undo":
					this.imgEditor.Undo();
					break;
				case "Redo":
					this.imgEditor.Redo();
					break;
				case "Invert Colors":
					this.imgEditor.InvertColors();
					break;
				case "Capture Image":
				{
					using ( ImageCaptureDialog captureDialog = new ImageCaptureDialog( this.imgEditor.ImageSize ) )
					{
						System.Windows.Forms.DialogResult dr = captureDialog.ShowDialog( this );
						if ( dr == System.Windows.Forms.DialogResult.OK )
							this.imgEditor.SetImage( captureDialog.Image );
					}

					break;
				}
				#endregion Edit

				case "StatusBar":
					this.sbMain.Visible = ( e.Tool as StateButtonTool ).Checked;
					break;

				case "Clear Image":
					// Clear it using transparency instead of white color
					this.imgEditor.ClearImage( System.Drawing.Color.Transparent );
					break;

					#region File Ribbon

				case "New":
				{
					using ( Infragistics.Win.UltraImageEditor.frmImageDimensions dlg = new Infragistics.Win.UltraImageEditor.frmImageDimensions( imgEditor.ImageSize ) )
					{
						if ( this.maximumImageSize.IsEmpty == false )
							dlg.MaximumDimensions = this.maximumImageSize;

						dlg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
						if ( dlg.ShowDialog( this ) == System.Windows.Forms.DialogResult.OK )
						{
							// Clear it using transparency instead of white color
							this.imgEditor.ClearImage( System.Drawing.Color.Transparent );
							imgEditor.SetImageDimensions( dlg.Dimensions.Width, dlg.Dimensions.Height, false );
							ClearUndoStack();
						}
					}

					break;
				}
				case "Open":
				{
					if ( this.openFileDlg.ShowDialog( this ) == System.Windows.Forms.DialogResult.OK )
					{
						try 
						{
							System.Drawing.Image image = System.Drawing.Image.FromFile( openFileDlg.FileName, false );
							System.Drawing.Image resizedImage;
							if ( image.Size == imgEditor.ImageSize )
								resizedImage = image;
							else
								resizedImage = Infragistics.Win.DrawUtility.CreateScaledImage( 
									image, imgEditor.ImageSize, 
									new System.Drawing.Rectangle( System.Drawing.Point.Empty, image.Size ) );

							imgEditor.SetImage( resizedImage );

							if ( (Object)resizedImage != (Object)image )
							{
								resizedImage.Dispose();
							}

							image.Dispose();
							this.ClearUndoStack();
						}
						catch 
						{
							Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(this, 
								Infragistics.Shared.ResourceManager.GetString( "ImageEditor_LoadImageError" ), 
								this.Text,  System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						}
					}
					break;
				}
				case "Exit":
					this.Close();
					break;
				case "Save Copy As":
					if (this.saveFileDlg.ShowDialog( this ) == System.Windows.Forms.DialogResult.OK)
					{
						try 
						{
							using ( System.Drawing.Image img = this.imgEditor.GetImage() )
							{
								img.Save( this.saveFileDlg.FileName );
							}
						}
						catch
						{
							Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(this, 
								Infragistics.Shared.ResourceManager.GetString( "ImageEditor_SaveImageError", this.saveFileDlg.FileName ), 
								this.Text,  System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						}
					}
					break;
				case "Image Size":				
				{
					using ( Infragistics.Win.UltraImageEditor.frmImageDimensions dlg = new Infragistics.Win.UltraImageEditor.frmImageDimensions( imgEditor.ImageSize ) )
					{
						if ( this.maximumImageSize.IsEmpty == false )
							dlg.MaximumDimensions = this.maximumImageSize;

						dlg.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
						if ( dlg.ShowDialog( this ) == System.Windows.Forms.DialogResult.OK )
							imgEditor.SetImageDimensions( dlg.Dimensions.Width, dlg.Dimensions.Height, true );
					}

					break;
				}
					#endregion File Ribbon

					#region Image

				case "Standard":
				case "Gray Scale":
				case "Web Safe Colors":
				case "HSL Colors":
				case "16 Colors":
					this.SelectPalette( e.Tool.Key );
					break;

					#endregion Image
			}
		}

		private void tbmImageEditor_ToolValueChanged(object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
		{
			switch ( e.Tool.Key )
			{
				case "FontName":
				case "Font Size":
					this.SetImageEditorFont();
					break;
				case "ForeColor":
				{
					PopupColorPickerTool popup = e.Tool as PopupColorPickerTool;

					this.SynchronizeColors( popup.SelectedColor, Infragistics.Win.UltraImageEditor.ImageEditColorType.ForeColor );
				}
					break;
				case "BackColor":
				{
					PopupColorPickerTool popup = e.Tool as PopupColorPickerTool;

					this.SynchronizeColors( popup.SelectedColor, Infragistics.Win.UltraImageEditor.ImageEditColorType.BackColor );
				}
					break;
			}
		}

		private void tbmImageEditor_ToolKeyPress(object sender, ToolKeyPressEventArgs e )
		{
			// ignore letters typed into the font size box
			if ( e.Tool.Key == "Font Size" && char.IsLetter( e.KeyChar ) )
			{
				e.Handled = true;
			}
		}

		private static bool DoesFontFamilyExist( string fontFamily )
		{
			System.Drawing.FontFamily[] fontFamilyArray = System.Drawing.FontFamily.Families;

			for ( int i = 0; i < fontFamilyArray.Length; ++i )
			{
				System.Drawing.FontFamily family = fontFamilyArray[ i ];
				if ( object.Equals( family.Name, fontFamily ) )
					return true;
			}

			return false;
		}

		private void SetImageEditorFont()
		{
			string font = ( tbmImageEditor.Tools[ "FontName" ] as Infragistics.Win.UltraWinToolbars.FontListTool ).Value as string;

			if ( CustomizeDialogImageEditor.DoesFontFamilyExist( font ) == false )
				return;

			System.Drawing.FontFamily ff;
			try
			{
				ff = new System.Drawing.FontFamily( font );
			}

			// Ignore argument exception which can occur if the fonts don't exist
			catch { return; }

			System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;

			style |= ( ( tbmImageEditor.Tools[ "Bold" ] as Infragistics.Win.UltraWinToolbars.StateButtonTool ).Checked ) ? System.Drawing.FontStyle.Bold : 0;
			style |= ( ( tbmImageEditor.Tools[ "Italic" ] as Infragistics.Win.UltraWinToolbars.StateButtonTool ).Checked ) ? System.Drawing.FontStyle.Italic : 0;
			style |= ( ( tbmImageEditor.Tools[ "Underlined" ] as Infragistics.Win.UltraWinToolbars.StateButtonTool ).Checked ) ? System.Drawing.FontStyle.Underline : 0;

			System.Drawing.FontStyle requestedStyle = style;

			if ( ff.IsStyleAvailable( style ) == false )
			{
				// Try to find an option that works with the font family.
				System.Drawing.FontStyle flippableStyles = style & ( System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic );
				System.Drawing.FontStyle unflippableStyles = style & ~flippableStyles;

				// Try flipping italic since it is the lesser likely style.
				if ( (flippableStyles & System.Drawing.FontStyle.Italic ) != 0 )
					flippableStyles = flippableStyles ^ System.Drawing.FontStyle.Italic;

				if ( ff.IsStyleAvailable( flippableStyles ) == false )
				{
					// Flip italic back, and flip bold.
					if ( (style & System.Drawing.FontStyle.Italic ) != 0 )
						flippableStyles = flippableStyles | System.Drawing.FontStyle.Italic;
					
					if ( (flippableStyles & System.Drawing.FontStyle.Bold ) != 0 )
						flippableStyles = flippableStyles ^ System.Drawing.FontStyle.Bold;

					if ( ff.IsStyleAvailable( flippableStyles ) == false )
					{
						// Flip both, and hope for the best.
						if ( (style & ( System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic )) != 0 )
							flippableStyles = System.Drawing.FontStyle.Italic;

						if ( ff.IsStyleAvailable( flippableStyles ) == false )
						{
							// Just look at the font family's style, remove flippable styles, and hope for the best
							flippableStyles = System.Drawing.FontStyle.Regular;
                            if (ff.IsStyleAvailable(System.Drawing.FontStyle.Bold))
                                flippableStyles = System.Drawing.FontStyle.Bold;
                            else if (ff.IsStyleAvailable(System.Drawing.FontStyle.Italic))
                                flippableStyles = System.Drawing.FontStyle.Italic;
						}
					}
				}
				style = flippableStyles | unflippableStyles;
			}

			ff.Dispose();

			Infragistics.Win.UltraWinToolbars.StateButtonTool boldTool = tbmImageEditor.Tools[ "Bold" ] as Infragistics.Win.UltraWinToolbars.StateButtonTool;
			Infragistics.Win.UltraWinToolbars.StateButtonTool italicTool = tbmImageEditor.Tools[ "Italic" ] as Infragistics.Win.UltraWinToolbars.StateButtonTool;
			Infragistics.Win.UltraWinToolbars.StateButtonTool underlineTool = tbmImageEditor.Tools[ "Underlined" ] as Infragistics.Win.UltraWinToolbars.StateButtonTool;

			if ( style != requestedStyle )
			{
				// Update the tools to reflect the style that is actually used.
				boldTool.Checked = ( style & System.Drawing.FontStyle.Bold ) != 0;
				italicTool.Checked = ( style & System.Drawing.FontStyle.Italic ) != 0;
				underlineTool.Checked = ( style & System.Drawing.FontStyle.Underline ) != 0;
			}

			this.imgEditor.DrawingFont = new System.Drawing.Font( font, GetFontSize(), style );
			GetImageEditorFont( this.imgEditor.DrawingFont );
		}

		private void GetImageEditorFont( System.Drawing.Font font )
		{
			bool allEventsEnabled = this.tbmImageEditor.EventManager.AllEventsEnabled;
			this.tbmImageEditor.EventManager.AllEventsEnabled = false;

			try
			{
				if ( font != null )
				{
					( this.tbmImageEditor.Tools["FontName"] as Infragistics.Win.UltraWinToolbars.FontListTool ).Value = font.Name;
					( this.tbmImageEditor.Tools["Font Size"] as Infragistics.Win.UltraWinToolbars.ComboBoxTool ).Value = ( font.SizeInPoints ).ToString();
					( this.tbmImageEditor.Tools["Bold"] as Infragistics.Win.UltraWinToolbars.StateButtonTool ).Checked = ( font.Style & System.Drawing.FontStyle.Bold ) != 0;
					( this.tbmImageEditor.Tools["Italic"] as Infragistics.Win.UltraWinToolbars.StateButtonTool ).Checked = ( font.Style & System.Drawing.FontStyle.Italic ) != 0;
					( this.tbmImageEditor.Tools["Underlined"] as Infragistics.Win.UltraWinToolbars.StateButtonTool ).Checked = ( font.Style & System.Drawing.FontStyle.Underline ) != 0;
				}
			}
			finally
			{
				this.tbmImageEditor.EventManager.AllEventsEnabled = allEventsEnabled;
			}
		}

		private float GetFontSize()
		{
			ComboBoxTool comboBox = this.tbmImageEditor.Tools[ "Font Size" ] as ComboBoxTool;

			System.Text.StringBuilder text = new System.Text.StringBuilder( comboBox.Text );

			double result;
			if ( double.TryParse( text.ToString(), System.Globalization.NumberStyles.Float, null, out result ) == false )
				return this.imgEditor.DrawingFont.Size;

			return ( float )result;
		}

		private void UpdatePreviewImage( System.Drawing.Image image )
		{
			System.Drawing.Image prevImage = this.picPreview.Image;
			this.picPreview.Image = image;
			if ( prevImage != null )
				prevImage.Dispose();
		}

		private void UseGrayScalePalette()
		{
			Infragistics.Win.UltraImageEditor.CustomColorCollection palette = new Infragistics.Win.UltraImageEditor.CustomColorCollection();

			for ( int i = 0; i < 256; i += 2 )
			{
				palette.Add( System.Drawing.Color.FromArgb( i, i, i ) );
			}
			this.colorPalette.ColorPalette = palette;
		}

		private void UseWebSafePalette()
		{
			Infragistics.Win.UltraImageEditor.CustomColorCollection palette = new Infragistics.Win.UltraImageEditor.CustomColorCollection();
			int iCounter = 0x00ffffff;

			do
			{
				palette.Add( System.Drawing.Color.FromArgb( 0xff, System.Drawing.Color.FromArgb( iCounter ) ) );

				if ( iCounter == 0 )
					break;

				if ( ( iCounter & 0xff ) == 0 )
				{
					if ( ( iCounter & 0xff00 ) > 0 )
					{
						iCounter -= 0x3300;
						iCounter += 0xff;
					}
					else
					{
						iCounter -= 0x330000;
						iCounter += 0xffff;
					}
				}
				else
				{
					iCounter -= 0x33;
				}

			} while ( iCounter >= 0 );
			
			this.colorPalette.ColorPalette = palette;
		}

		private void UseHSLPalette()
		{
			Infragistics.Win.UltraImageEditor.CustomColorCollection palette = new Infragistics.Win.UltraImageEditor.CustomColorCollection();
			for ( float fHue = 0.0f; fHue < 360.0f; fHue += 30.0f )
				for ( float fLightness = 0.0f; fLightness <= 1.0f; fLightness += 0.1f )
					for ( float fSaturation = 0.0f; fSaturation <= 1.0f; fSaturation += 0.1f )
						palette.Add( Infragistics.Shared.XPItemColor.ColorFromHLS( fHue, fSaturation, fLightness ) );

			this.colorPalette.ColorPalette = palette;
		}

		private void UseBasicPalette()
		{
			Infragistics.Win.UltraImageEditor.CustomColorCollection palette = new Infragistics.Win.UltraImageEditor.CustomColorCollection();
			palette.Add( System.Drawing.Color.White );
			palette.Add( System.Drawing.Color.Yellow );
			palette.Add( System.Drawing.Color.Lime );
			palette.Add( System.Drawing.Color.Silver );
			palette.Add( System.Drawing.Color.Olive );
			palette.Add( System.Drawing.Color.Green );
			palette.Add( System.Drawing.Color.Teal );
			palette.Add( System.Drawing.Color.Blue );
			palette.Add( System.Drawing.Color.Magenta );
			palette.Add( System.Drawing.Color.Red );
			palette.Add( System.Drawing.Color.Gray );
			palette.Add( System.Drawing.Color.Navy );
			palette.Add( System.Drawing.Color.Purple );
			palette.Add( System.Drawing.Color.Maroon );
			palette.Add( System.Drawing.Color.Black );

			this.colorPalette.ColorPalette = palette;
		}

		private void UseDefaultPalette()
		{
			this.colorPalette.ColorPalette = null;
		}

		private void UpdateColorInfo( System.Drawing.Color color )
		{
			if ( color.IsEmpty )
			{
				this.sbMain.Panels[ "RGB" ].Text = string.Empty;
				this.sbMain.Panels[ "HLS" ].Text = string.Empty;
				return;
			}

			this.sbMain.Panels[ "RGB" ].Text = string.Format( CustomizeDialogImageEditor.RgbFormatString, color.R, color.G, color.B );
			this.sbMain.Panels[ "HLS" ].Text = string.Format( CustomizeDialogImageEditor.HslFormatString, color.GetHue(), color.GetSaturation(), color.GetBrightness() );
		}

		private void UpdateMousePositionInfo( System.Drawing.Point imagePt )
		{
			if ( imagePt == CustomizeDialogImageEditor.InvalidPoint )
				this.sbMain.Panels[ "Location" ].Text = string.Empty;
			else
				this.sbMain.Panels[ "Location" ].Text = string.Format( CustomizeDialogImageEditor.MousePosFormatString, imagePt.X, imagePt.Y );

			System.Drawing.Rectangle rect = this.imgEditor.SelectionRectangle;
			if ( rect.IsEmpty )
				this.sbMain.Panels[ "ImageSize" ].Text = string.Empty;
			else
				this.sbMain.Panels[ "ImageSize" ].Text = string.Format( CustomizeDialogImageEditor.SizeFormatString, rect.Width, rect.Height );
		}

		private static string GetImageEditModeToolKey( Infragistics.Win.UltraImageEditor.ImageEditMode editMode )
		{
			switch ( editMode )
			{
				case Infragistics.Win.UltraImageEditor.ImageEditMode.ColorSelect:
					return "ColorSelectTool";

				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawAirbrush:
					return "DrawAirbrushTool";

				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawArc:
					return "DrawArcTool";

				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawBrush:
					return "DrawBrushTool";

				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawEllipseOutline:
					return "DrawEllipseOutlineTool";

				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawFilledEllipse:
					return "DrawFilledEllipseTool";

				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawFilledEllipseWithOutline:
					return "DrawFilledEllipseWithOutlineTool";

				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawFilledRectangle:
					return "DrawFilledRectangleTool";

				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawFilledRectangleWithOutline:
					return "DrawFilledRectangleWithOutlineTool";

				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawLine:
					return "DrawLineTool";

				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawPoint:
					return "DrawPointTool";

				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawRectangleOutline:
					return "DrawRectangleOutlineTool";

				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawText:
					return "DrawTextTool";

				case Infragistics.Win.UltraImageEditor.ImageEditMode.Erase:
					return "EraseTool";

				case Infragistics.Win.UltraImageEditor.ImageEditMode.EraseColor:
					return "EraseColor";

				case Infragistics.Win.UltraImageEditor.ImageEditMode.Fill:
					return "FillTool";

				case Infragistics.Win.UltraImageEditor.ImageEditMode.SelectRectangle:
					return "SelectRectangleTool";
			}
			return string.Empty;
		}

		private static Infragistics.Win.UltraImageEditor.ImageEditMode GetImageEditMode( string editModeKey )
		{
			switch ( editModeKey )
			{
				case "DrawPointTool":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.DrawPoint;
				case "DrawLineTool":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.DrawLine;
				case "DrawArcTool":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.DrawArc;
				case "DrawBrushTool":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.DrawBrush;
				case "DrawRectangleOutlineTool":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.DrawRectangleOutline;
				case "DrawFilledRectangleWithOutlineTool":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.DrawFilledRectangleWithOutline;
				case "DrawEllipseOutlineTool":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.DrawEllipseOutline;
				case "DrawFilledEllipseWithOutlineTool":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.DrawFilledEllipseWithOutline;
				case "EraseTool":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.Erase;
				case "DrawAirbrushTool":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.DrawAirbrush;
				case "DrawTextTool":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.DrawText;
				case "DrawFilledEllipseTool":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.DrawFilledEllipse;
				case "DrawFilledRectangleTool":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.DrawFilledRectangle;
				case "SelectRectangleTool":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.SelectRectangle;
				case "ColorSelectTool":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.ColorSelect;
				case "FillTool":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.Fill;
				case "EraseColor":
					return Infragistics.Win.UltraImageEditor.ImageEditMode.EraseColor;
			}

			// in case none of the above matched
			return Infragistics.Win.UltraImageEditor.ImageEditMode.DrawPoint;
		}

		private void SynchronizeColors( System.Drawing.Color color, Infragistics.Win.UltraImageEditor.ImageEditColorType colorType )
		{
			// prevent infinite recursion.
			if ( this.inSynchronizeColors )
				return;

			this.inSynchronizeColors = true;
			try
			{
				if ( colorType == Infragistics.Win.UltraImageEditor.ImageEditColorType.BackColor )
				{
					( this.tbmImageEditor.Tools[ "BackColor" ] as Infragistics.Win.UltraWinToolbars.PopupColorPickerTool ).SelectedColor = color;
					this.imgEditor.DrawingBackColor = color;
					this.colorIndicator.SelectedBackColor = color;
				}
				else
				{
					( this.tbmImageEditor.Tools[ "ForeColor" ] as Infragistics.Win.UltraWinToolbars.PopupColorPickerTool ).SelectedColor = color;
					this.imgEditor.DrawingForeColor = color;
					this.colorIndicator.SelectedForeColor = color;
				}
			}
			finally
			{
				this.inSynchronizeColors = false;
			}
		}

		private void ProcessGradientToolClick( Infragistics.Win.UltraWinToolbars.ToolBase tool )
		{
			// The pop-up tool is named GradientStyle.  When it is clicked, its value
			// (checked state) reports as true, but the button is not shown pressed.
			// Therefore we will set its checked status to match the underlying state button
			// tool, which is determined by the .Tag object property.
			if ( tool.Key == "GradientStyle" )
			{
				PopupMenuTool menu = tool as PopupMenuTool;

				if ( menu.SharedProps.Tag is string )
				{
					StateButtonTool stateTool = menu.ToolbarsManager.Tools[ ( string ) menu.SharedProps.Tag ] as StateButtonTool;
					stateTool.Checked = menu.Checked;
				}
			}
			else
			{
				StateButtonTool stateButton = tool as StateButtonTool;

				PopupMenuTool gradientMenu = tool.ToolbarsManager.Tools[ "GradientStyle" ] as PopupMenuTool;

				if ( stateButton.Checked )
				{
					this.imgEditor.DrawingGradientStyle = CustomizeDialogImageEditor.GetGradientStyle( tool.Key );
				}
				else
				{
					this.imgEditor.DrawingGradientStyle = Infragistics.Win.GradientStyle.None;
				}

				InitializeMenuImageFromKey( gradientMenu, stateButton );
				gradientMenu.Checked = stateButton.Checked;
			}
		}

		private static void InitializeMenuImageFromKey( PopupMenuTool menuToInitialize, ToolBase toolWithImage )
		{
			if ( object.Equals( toolWithImage.Key, menuToInitialize.SharedProps.Tag ) == false )
			{
				menuToInitialize.SharedProps.Tag = toolWithImage.Key;
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.Image;
				toolWithImage.ResolveAppearance( false, ref appData, ref requestedProps, false, false );
				menuToInitialize.SharedProps.AppearancesSmall.Appearance.Image = appData.Image;
			}

			if ( menuToInitialize.DropDownArrowStyle == DropDownArrowStyle.SegmentedStateButton && toolWithImage is StateButtonTool )
			{
				menuToInitialize.Checked = ( toolWithImage as StateButtonTool ).Checked;
			}
		}

		private static Infragistics.Win.GradientStyle GetGradientStyle( string gradientToolKey )
		{
			switch ( gradientToolKey )
			{
				case "GradientHorizontal":
					return Infragistics.Win.GradientStyle.Horizontal;

				case "GradientVertical":
					return Infragistics.Win.GradientStyle.Vertical;

				case "GradientHorizontalBump":
					return Infragistics.Win.GradientStyle.HorizontalBump;

				case "GradientVerticalBump":
					return Infragistics.Win.GradientStyle.VerticalBump;

				case "GradientForwardDiagonal":
					return Infragistics.Win.GradientStyle.ForwardDiagonal;

				case "GradientBackwardDiagonal":
					return Infragistics.Win.GradientStyle.BackwardDiagonal;

				case "GradientCircular":
					return Infragistics.Win.GradientStyle.Circular;

				case "GradientElliptical":
					return Infragistics.Win.GradientStyle.Elliptical;

				case "GradientRectangular":
					return Infragistics.Win.GradientStyle.Rectangular;

				default:
					return Infragistics.Win.GradientStyle.None;
			}
		}

		private void ProcessMoveToolClick( Infragistics.Win.UltraWinToolbars.ToolBase tool )
		{
			switch ( tool.Key )
			{
				case "Move Image":
					{
						// The Move Image tool is a pop-up tool, so get the last button pushed.
						string lastToolKey = tool.SharedProps.Tag as string;
						if ( lastToolKey != null )
						{
							this.ProcessMoveToolClick( tool.ToolbarsManager.Tools[ lastToolKey ] );
						}
					}
					return;
				case "Move Up":
					this.imgEditor.OffsetImage( 0, -1, false );
					break;
				case "Move Down":
					this.imgEditor.OffsetImage( 0, 1, false );
					break;
				case "Move Left":
					this.imgEditor.OffsetImage( -1, 0, false );
					break;
				case "Move Right":
					this.imgEditor.OffsetImage( 1, 0, false );
					break;
			}
			InitializeMenuImageFromKey( this.tbmImageEditor.Tools[ "Move Image" ] as PopupMenuTool, tool );

		}

		private void ProcessShapeToolClick( Infragistics.Win.UltraWinToolbars.ToolBase tool )
		{
			switch ( tool.Key )
			{
				case CustomizeDialogImageEditor.RectangleMenuToolKey:
				case CustomizeDialogImageEditor.EllipseMenuToolKey:
					// When the pop-up is clicked, its value is inconsistent with the state of its shared
					// state button tool.  So here we copy the pop-up state onto the square or circle checkbox.
					if ( tool.SharedProps.Tag is string )
					{
						( this.tbmImageEditor.Tools[ ( string ) tool.SharedProps.Tag ] as StateButtonTool ).Checked = ( tool as PopupMenuTool ).Checked;
					}
					break;
				case "DrawRectangleOutlineTool":
				case "DrawFilledRectangleWithOutlineTool":
				case "DrawFilledRectangleTool":
				{
					Infragistics.Win.UltraImageEditor.ImageEditMode imgMode = CustomizeDialogImageEditor.GetImageEditMode( tool.Key );
					if ( imgMode != this.imgEditor.EditMode )
						this.imgEditor.EditMode = imgMode;

					InitializeMenuImageFromKey( this.tbmImageEditor.Tools[ CustomizeDialogImageEditor.RectangleMenuToolKey ] as PopupMenuTool, tool );
					this.OnEditModeChanged();
					break;
				}

				case "DrawEllipseOutlineTool":
				case "DrawFilledEllipseWithOutlineTool":
				case "DrawFilledEllipseTool":
				{
					Infragistics.Win.UltraImageEditor.ImageEditMode imgMode = CustomizeDialogImageEditor.GetImageEditMode( tool.Key );
					if ( imgMode != this.imgEditor.EditMode )
						this.imgEditor.EditMode = imgMode;

					InitializeMenuImageFromKey( this.tbmImageEditor.Tools[ CustomizeDialogImageEditor.EllipseMenuToolKey ] as PopupMenuTool, tool );
					this.OnEditModeChanged();
					break;
				}
			}
		}

		private void OnEditModeChanged()
		{
			// Ensure the tool being used to edit the image is checked.
			string toolKey = GetImageEditModeToolKey( this.imgEditor.EditMode );

			if ( string.IsNullOrEmpty( toolKey ) )
				return;

			StateButtonTool changedTool = this.tbmImageEditor.Tools[ toolKey ] as StateButtonTool;
			if ( changedTool.Checked == false )
				changedTool.Checked = true;

			switch ( this.imgEditor.EditMode )
			{
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawEllipseOutline:
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawFilledEllipse:
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawFilledEllipseWithOutline:
					(changedTool.ToolbarsManager.Tools[ CustomizeDialogImageEditor.EllipseMenuToolKey ] as PopupMenuTool).Checked = true;
					(changedTool.ToolbarsManager.Tools[ CustomizeDialogImageEditor.RectangleMenuToolKey ] as PopupMenuTool).Checked = false;
					break;
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawFilledRectangle:
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawFilledRectangleWithOutline:
				case Infragistics.Win.UltraImageEditor.ImageEditMode.DrawRectangleOutline:
					(changedTool.ToolbarsManager.Tools[ CustomizeDialogImageEditor.EllipseMenuToolKey ] as PopupMenuTool).Checked = false;
					(changedTool.ToolbarsManager.Tools[ CustomizeDialogImageEditor.RectangleMenuToolKey ] as PopupMenuTool).Checked = true;
					break;
				default:
					(changedTool.ToolbarsManager.Tools[ CustomizeDialogImageEditor.EllipseMenuToolKey ] as PopupMenuTool).Checked = false;
					(changedTool.ToolbarsManager.Tools[ CustomizeDialogImageEditor.RectangleMenuToolKey ] as PopupMenuTool).Checked = false;
					break;
			}

			// Enable the text toolbar, only when text can be edited.
			this.tbmImageEditor.Toolbars[ "TextTools" ].Visible = this.imgEditor.EditMode == Infragistics.Win.UltraImageEditor.ImageEditMode.DrawText;
		}

		private void InitializeDialogStrings()
		{
			foreach ( Infragistics.Win.UltraWinToolbars.ToolBase tool in this.tbmImageEditor.Tools )
			{
				string captionKey = CustomizeDialogImageEditor.BuildResourceName( CustomizeDialogImageEditor.ToolCaptionPrefix, tool.Key );
				tool.SharedProps.Caption = Infragistics.Shared.ResourceManager.GetString( captionKey );
				tool.SharedProps.AccessibleDescription = Infragistics.Shared.ResourceManager.GetString( captionKey + "_AccessibleDescription" );
			}

			this.tbmImageEditor.Tools[ "RotateRight" ].SharedProps.ToolTipText = Infragistics.Shared.ResourceManager.GetString( "CustomizeImg_ToolTip_RotateRight" );
			this.tbmImageEditor.Tools[ "RotateLeft" ].SharedProps.ToolTipText = Infragistics.Shared.ResourceManager.GetString( "CustomizeImg_ToolTip_RotateLeft" );

			this.tbmImageEditor.Toolbars[ "DrawingTools" ].Text = Infragistics.Shared.ResourceManager.GetString( "CustomizeImg_ToolBar_Drawing_Tools" );
			this.tbmImageEditor.Toolbars[ "TextTools" ].Text = Infragistics.Shared.ResourceManager.GetString( "CustomizeImg_ToolBar_TextTools" );
			this.tbmImageEditor.Toolbars[ "Main Menu" ].Text = Infragistics.Shared.ResourceManager.GetString( "CustomizeImg_ToolBar_Main_Menu" );

			foreach ( Infragistics.Win.UltraWinToolbars.ToolBase tool in this.tbmImageEditor.Tools )
			{
				String categoryKey = CustomizeDialogImageEditor.BuildResourceName( CustomizeDialogImageEditor.ToolCategoryPrefix, tool.SharedProps.Category );
				tool.SharedProps.Category = Infragistics.Shared.ResourceManager.GetString( categoryKey );
			}

			this.Text = Infragistics.Shared.ResourceManager.GetString( "CustomizeImg_Title" );
			this.AccessibleDescription = Infragistics.Shared.ResourceManager.GetString( "CustomizeImg_Title_AccessibleDescription" );
		}

		private static string BuildResourceName( string prefix, string suffix )
		{
			string result = suffix.Replace( ' ', '_' );
			if ( prefix != null && prefix.Length > 0 )
			{
				result = String.Format( "{0}{1}", prefix, result );
			}
			return result;
		}

		private void ProcessBrushSizeToolClick( Infragistics.Win.UltraWinToolbars.ToolBase tool )
		{
			if ( null == tool )
				return;

			switch ( tool.Key )
			{
				case "SmallSquareBrush":
					this.imgEditor.BrushSize = 1;
					this.imgEditor.BrushType =  Infragistics.Win.UltraImageEditor.BrushType.Square;
					break;
				case "MediumSquareBrush":
					this.imgEditor.BrushSize = 3;
					this.imgEditor.BrushType =  Infragistics.Win.UltraImageEditor.BrushType.Square;
					break;
				case "LargeSquareBrush":
					this.imgEditor.BrushSize = 5;
					this.imgEditor.BrushType =  Infragistics.Win.UltraImageEditor.BrushType.Square;
					break;
				case "XLargeSquareBrush":
					this.imgEditor.BrushSize = 7;
					this.imgEditor.BrushType =  Infragistics.Win.UltraImageEditor.BrushType.Square;
					break;
				case "SmallCircleBrush":
					this.imgEditor.BrushSize = 1;
					this.imgEditor.BrushType =  Infragistics.Win.UltraImageEditor.BrushType.Circle;
					break;
				case "MediumCircleBrush":
					this.imgEditor.BrushSize = 3;
					this.imgEditor.BrushType =  Infragistics.Win.UltraImageEditor.BrushType.Circle;
					break;
				case "LargeCircleBrush":
					this.imgEditor.BrushSize = 5;
					this.imgEditor.BrushType =  Infragistics.Win.UltraImageEditor.BrushType.Circle;
					break;
				case "XLargeCircleBrush":
					this.imgEditor.BrushSize = 7;
					this.imgEditor.BrushType =  Infragistics.Win.UltraImageEditor.BrushType.Circle;
					break;
				default:
					break;
			}
		}
		private void ProcessEraserSizeToolClick( Infragistics.Win.UltraWinToolbars.ToolBase tool )
		{
			if ( null == tool )
				return;

			switch ( tool.Key )
			{
				case "EraseBrushSizeSmall":
					this.imgEditor.EraseSize = 1;
					break;

				case "EraseBrushSizeMedium":
					this.imgEditor.EraseSize = 3;
					break;

				case "EraseBrushSizeLarge":
					this.imgEditor.EraseSize = 5;
					break;

				case "EraseBrushSizeXLarge":
					this.imgEditor.EraseSize = 7;
					break;

				default:
					break;
			}
		}

		private bool LoadPreviousState()
		{
			if (previousState == null)
			{
				return false;
			}

			previousState.Position = 0;
			this.tbmImageEditor.LoadFromBinary(previousState);

			this.SetImageEditorFont();

			this.imgEditor.AutoFitMagnifiedView						= ( this.tbmImageEditor.Tools[ "ZoomFit" ] as StateButtonTool ).Checked;
			this.imgEditor.DrawingBackColor							= ( this.tbmImageEditor.Tools[ "BackColor" ] as PopupColorPickerTool ).SelectedColor;
			this.imgEditor.DrawingForeColor							= ( this.tbmImageEditor.Tools[ "ForeColor" ] as PopupColorPickerTool ).SelectedColor;
			this.imgEditor.DrawPixelGrid							= ( this.tbmImageEditor.Tools[ "ShowGrid" ] as StateButtonTool ).Checked;
			this.imgEditor.EditMode									= CustomizeDialogImageEditor.GetImageEditMode( this.tbmImageEditor.OptionSets[ "DrawingTool" ].SelectedTool.Key );

			this.sbMain.Visible										= ( this.tbmImageEditor.Tools[ "StatusBar" ] as StateButtonTool ).Checked;

			// Restore the last gradient style.
			ToolBase gradientStyleTool = this.tbmImageEditor.OptionSets[ "GradientStyles" ].SelectedTool;
			this.imgEditor.DrawingGradientStyle = GetGradientStyle( ( gradientStyleTool != null ) ? gradientStyleTool.Key : string.Empty );

			SelectPalette( this.tbmImageEditor.OptionSets[ "Palette" ].SelectedTool.Key );

			//Restore the dialog
			if ( CustomizeDialogImageEditor.dialogX != -1 )
			{
				System.Drawing.Point newDialogLocation = new System.Drawing.Point( CustomizeDialogImageEditor.dialogX, CustomizeDialogImageEditor.dialogY );
				System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.FromPoint( newDialogLocation );
				System.Drawing.Rectangle screenBounds = screen.Bounds;

				if ( screenBounds.Contains( newDialogLocation ) == true )
				{
					// this is within a computer screen, so it will be displayed properly
					this.Location = newDialogLocation;
				}
				else
				{
					// this location is not within a computer screen, so
					// the default anchor (0, 0) will be used.
					this.Location = new System.Drawing.Point(0, 0);
				}
				this.ClientSize = new System.Drawing.Size( CustomizeDialogImageEditor.dialogWidth, CustomizeDialogImageEditor.dialogHeight );
			}

			return true;
		}

		protected override void OnClosed(EventArgs e)
		{
			if ( previousState != null )
				previousState.Close();

			previousState = new System.IO.MemoryStream();

			this.tbmImageEditor.SaveAsBinary(previousState, true);

			CustomizeDialogImageEditor.dialogX = this.Location.X;
			CustomizeDialogImageEditor.dialogY = this.Location.Y;
			CustomizeDialogImageEditor.dialogWidth = this.ClientSize.Width;
			CustomizeDialogImageEditor.dialogHeight = this.ClientSize.Height;
		}

		private void SelectPalette( string toolKey )
		{
			switch ( toolKey )
			{
				case "Standard":
					this.UseDefaultPalette();
					break;
				case "Gray Scale":
					this.UseGrayScalePalette();
					break;
				case "Web Safe Colors":
					this.UseWebSafePalette();
					break;
				case "HSL Colors":
					this.UseHSLPalette();
					break;
				case "16 Colors":
					this.UseBasicPalette();
					break;
			}
		}

		private void ClearUndoStack()
		{
			// Only clear the modified if not embedded
			if ( !this.isEmbedded )

			this.imgEditor.ResetModified();

			this.imgEditor.ClearUndoStack();				
			this.tbmImageEditor.Tools[ "Redo" ].SharedProps.Enabled = this.imgEditor.CanRedo;
			this.tbmImageEditor.Tools[ "Undo" ].SharedProps.Enabled = this.imgEditor.CanUndo;
		}

		private void colorPalette_ColorSelected(object sender, Infragistics.Win.UltraImageEditor.ColorSelectedEventArgs e )
		{
			this.SynchronizeColors( e.Color, e.Type );
		}

		private void colorPalette_MouseLeave(object sender, System.EventArgs e)
		{
			this.UpdateColorInfo( System.Drawing.Color.Empty );
		}

		private void colorPalette_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Drawing.Color color = this.colorPalette.GetColorFromPoint( e.X, e.Y );

			this.UpdateColorInfo( color );
		}

		private void colorIndicator_ColorsSwitched(object sender, System.EventArgs e)
		{
			this.SynchronizeColors( this.colorIndicator.SelectedBackColor, Infragistics.Win.UltraImageEditor.ImageEditColorType.BackColor );
			this.SynchronizeColors( this.colorIndicator.SelectedForeColor, Infragistics.Win.UltraImageEditor.ImageEditColorType.ForeColor );
		}

		private void colorIndicator_SelectedForeColorChanged(object sender, System.EventArgs e)
		{
			this.SynchronizeColors( this.colorIndicator.SelectedForeColor, Infragistics.Win.UltraImageEditor.ImageEditColorType.ForeColor );
		}

		private void colorIndicator_SelectedBackColorChanged(object sender, System.EventArgs e)
		{
			this.SynchronizeColors( this.colorIndicator.SelectedBackColor, Infragistics.Win.UltraImageEditor.ImageEditColorType.BackColor );
		}

		private void imgEditor_AfterImageEdited(object sender, Infragistics.Win.UltraImageEditor.AfterImageEditedEventArgs e)
		{
			this.tbmImageEditor.Tools[ "Redo" ].SharedProps.Enabled = this.imgEditor.CanRedo;
			this.tbmImageEditor.Tools[ "Undo" ].SharedProps.Enabled = this.imgEditor.CanUndo;

			this.UpdatePreviewImage( e.Image );
		}

		private void imgEditor_ColorSelectColorChanged(object sender, Infragistics.Win.UltraImageEditor.ColorSelectedEventArgs e)
		{
			this.SynchronizeColors( e.Color, e.Type );
		}

		private void imgEditor_DrawingFontChanged(object sender, Infragistics.Win.UltraImageEditor.DrawingFontChangedEventArgs e)
		{
			this.GetImageEditorFont( e.Font );
		}

		private void imgEditor_DuringImageEdit(object sender, Infragistics.Win.UltraImageEditor.DuringImageEditEventArgs e)
		{
			UpdatePreviewImage( e.Image );
		}

		private void imgEditor_MagnificationLevelChanged(object sender, System.EventArgs e)
		{
			if ( this.imgEditor.MagnificationLevel < 4 )
			{
				this.imgEditor.DrawPixelGrid = false;
				this.imgEditor.TransparentHatchColor = System.Drawing.Color.Transparent;
			}
			else
			{
				this.imgEditor.DrawPixelGrid = ( this.tbmImageEditor.Tools[ "ShowGrid" ] as StateButtonTool ).Checked;
				this.imgEditor.TransparentHatchColor = System.Drawing.Color.Green;
			}
		}

		private void imgEditor_MouseVirtualPositionChanged(object sender, Infragistics.Win.UltraImageEditor.MouseVirtualPositionChangedEventArgs e)
		{
			if ( e.IsInBitmap == false )
			{
				this.UpdateColorInfo( System.Drawing.Color.Empty );
				this.UpdateMousePositionInfo( CustomizeDialogImageEditor.InvalidPoint );
			}
			else
			{
				this.UpdateColorInfo( this.imgEditor.GetPixel( e.X, e.Y ) );
				this.UpdateMousePositionInfo( new System.Drawing.Point( e.X, e.Y ) );
			}
		}

		private void imgEditor_EditModeChanged(object sender, System.EventArgs e)
		{
			this.OnEditModeChanged();
		}

		private void pnlColorIndicator_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			System.Drawing.Rectangle displayRectangle = this.pnlColorIndicator.DisplayRectangle;
			System.Drawing.Rectangle indicatorBounds = this.colorIndicator.Bounds;
			Infragistics.Win.DrawUtility.AdjustHAlign( Infragistics.Win.HAlign.Center, ref indicatorBounds, displayRectangle );
			Infragistics.Win.DrawUtility.AdjustVAlign( Infragistics.Win.VAlign.Middle, ref indicatorBounds, displayRectangle );
			this.colorIndicator.Bounds = indicatorBounds;
		}

		private void spltVertical_SplitterMoving(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			System.Drawing.Size prefSize = this.colorPalette.GetPreferredSize( new System.Drawing.Size( e.SplitX, this.colorPalette.Height ) );
			e.SplitX = prefSize.Width;
		}

		# region public properties

		/// <summary>
		/// Gets an <see cref="System.Drawing.Bitmap"/> representing the image of 
		/// <see cref="CustomizeDialogImageEditor"/>.
		/// </summary>
		public System.Drawing.Image Image
		{
			get { return this.imgEditor.GetImage(); }
		}

		/// <summary>
		/// Returns true if the image in the editor has been modified.
		/// </summary>
		[System.ComponentModel.Browsable( false )]	// Not available to the Properties dialog of the container.
		public bool IsModified
		{
			get { return this.imgEditor.Modified; }
		}

		/// <summary>
		/// Determines the appearance of the control.
		/// </summary>
		public ToolbarStyle ToolbarStyle
		{
			get { return this.tbmImageEditor.Style; }
			set
			{
				this.tbmImageEditor.Style = value;

				switch ( value )
				{
					case ToolbarStyle.Office2003:
						this.sbMain.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2003;
						break;
					case ToolbarStyle.VisualStudio2005:
						this.sbMain.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.VisualStudio2005;
						break;
                    case ToolbarStyle.Office2007:
                        this.sbMain.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2007;
                        break;
					default:
						this.sbMain.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Standard;
						break;
				}
			}
		}

		/// <summary>
		/// Gets or sets the value specifying the upper bound for the dimensions of 
		/// the image in the editor.  (Used for the New and Resize dialogs.)
		/// </summary>
		public System.Drawing.Size MaximumImageSize
		{
			get { return this.maximumImageSize; }
			set { this.maximumImageSize = value; }
		}

		/// <summary>
		/// Use the style set on the specified style library
		/// </summary>
		[System.ComponentModel.DefaultValue( "" )]
		[Infragistics.Shared.LocalizedCategoryAttribute2( "LC_Appearance" )]
		[Infragistics.Shared.LocalizedDescriptionAttribute2( "LD_P_StyleLibraryName" )]
		public string StyleLibraryName
		{
			get
			{
				return this.styleLibraryName;
			}
			set
			{
				if ( value == null )
					value = string.Empty;
				if ( value != this.styleLibraryName )
				{
					this.styleLibraryName = value;
				}
			}
		}

		/// <summary>
		/// Use the specified style from the <see cref="StyleLibraryName"/>.
		/// </summary>
		[System.ComponentModel.DefaultValue( (string)null )]
		[Infragistics.Shared.LocalizedCategoryAttribute2( "LC_Appearance" )]
		[Infragistics.Shared.LocalizedDescriptionAttribute2( "LD_P_StyleSetName" )]
		public string StyleSetName
		{
			get { return this.styleSetName; }
			set { this.styleSetName = value; }
		}

		/// <summary>
		/// Determines whether to use application styling.
		/// </summary>
		[System.ComponentModel.DefaultValue( true )]
		[Infragistics.Shared.LocalizedCategoryAttribute2( "LC_Appearance" )]
		[Infragistics.Shared.LocalizedDescriptionAttribute2( "LD_P_UseAppStyling" )]
		public bool UseAppStyling
		{
			get { return this.useAppStyling; }
			set { this.useAppStyling = value; }
		}

		#endregion public properties
	}
}
