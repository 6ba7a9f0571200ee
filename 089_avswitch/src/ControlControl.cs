/*
 * Builds a grid view of an audio/video switch: output names run down the left side, input names
 * run across the top, and there is one button for each input and output pair. When built with a
 * driver, the constructor reads the counts and names of the driver's connections, lays out the
 * labels, and then builds the button matrix. UpdateOutputMatrix sets each button's state from the
 * driver's current connections. UpdateMatrixVis hides the rows and columns past the driver's
 * MaxBoundIndex. Both run on the UI thread when the driver raises its events, which the control
 * subscribes to on Load and drops on Dispose. A mouse-up on a button turns the cell's indices into
 * driver commands, and those commands are sent through DataToDriver.
 */
using Quasario.Common;
using Quasario.Common.Driver;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace avswitch
{
    /// <summary>
    /// A user control whose layout depends on the driver passed in. With no driver, only the
    /// designer's fixed controls exist, and the label and button arrays stay null.
    /// </summary>
    public class ControlControl : UserControl
    {
        /// <summary>
        /// Designer container; Dispose releases it when it is non-null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Null for the parameterless constructor. Set once by the driver constructor and used by
        /// every driver query and command here.
        /// </summary>
        private readonly Driver m_driver;
        /// <summary>
        /// Upper bound on the length of each label array. If the reported counts go past it, an
        /// index error is thrown inside the constructor's label loops, and the affected count is
        /// cut down.
        /// </summary>
        public static int MAX_USABLE_MATRIX_DIMENSION = 64;
        /// <summary>
        /// Indexed [input column, output row], matching the order SetTag(j, i) stores on each
        /// button.
        /// </summary>
        private AVSwitchButton[,] ButtonMatrix;
        private Button AudioPropertiesButton;
        private double m_InputScrollRatio = 1;
        /// <summary>
        /// Video input labels come first, followed by the audio input labels. Each label keeps its
        /// type and its index within that type's own driver list.
        /// </summary>
        private AVSwitchLabel[] InputLabelsArray;
        private int m_CurrentInputScrollOffset;
        /// <summary>
        /// Same layout as the input labels: video outputs first, then audio outputs, one row each.
        /// </summary>
        private AVSwitchLabel[] OutputLabelsArray;
        private int m_CurrentOutputScrollOffset;
        /// <summary>
        /// Starts at -1 so that the first SetCurrentOutput(0) on Load counts as a change.
        /// </summary>
        private int m_CurrentOutputIndex;
        private double m_OutputScrollRatio = 1;
        private C4Button SelectedButton;
        private C4Button UnselectedButton;
        private C4Button AudioOnlyButton;
        private C4Button VideoOnlyButton;

        #region "c4v tweaks"
        /// <summary>
        /// Filled from the control's resources by the driver constructor. Every audio-only and
        /// video-only field is loaded from that button's ".Selected" resource key.
        /// </summary>
        public Image m_SelectedDepressImage;
        public Image m_SelectedDisabledImage;
        public Image m_SelectedHoverImage;
        public Image m_SelectedImageImage;
        public Image m_SelectedNormalImage;
        public Image m_SelectedSelectedImage;
        public Image m_UnSelectedDepressImage;
        public Image m_UnSelectedDisabledImage;
        public Image m_UnSelectedHoverImage;
        public Image m_UnSelectedImageImage;
        public Image m_UnSelectedNormalImage;
        public Image m_UnSelectedSelectedImage;
        public Image m_AudioOnlyDepressImage;
        public Image m_AudioOnlyDisabledImage;
        public Image m_AudioOnlyHoverImage;
        public Image m_AudioOnlyImageImage;
        public Image m_AudioOnlyNormalImage;
        public Image m_AudioOnlySelectedImage;
        public Image m_VideoOnlyDepressImage;
        public Image m_VideoOnlyDisabledImage;
        public Image m_VideoOnlyHoverImage;
        public Image m_VideoOnlyImageImage;
        public Image m_VideoOnlyNormalImage;
        public Image m_VideoOnlySelectedImage;
        #endregion
        #region "c4v tweaks"
        /// <summary>
        /// Copied from the driver's CanSwitchSeparately. It picks which rule UpdateOutputMatrix
        /// uses to light a cell.
        /// </summary>
        private bool m_CanSeparateAudioVideo = false;
        /// <summary>
        /// Last width and height that were computed, kept from SetUpButtonMatrix or
        /// UpdateMatrixVis.
        /// </summary>
        private int m_resizeX;
        private int m_resizeY;
        #endregion

        /// <summary>
        /// Connection lists fetched from the driver on first use and sorted once by the Get*Name
        /// methods. After that they are reused for each lookup.
        /// </summary>
        private ArrayList m_videoInputsArray;
        private ArrayList m_audioInputsArray;
        private ArrayList m_videoOutputsArray;
        private ArrayList m_audioOutputsArray;

        /// <summary>
        /// These start as the driver's reported counts. The constructor lowers them to the number
        /// of labels actually built when a name lookup or an array store throws.
        /// </summary>
        private int m_videoInputCount;
        private int m_videoOutputCount;
        private int m_audioInputCount;
        private int m_audioOutputCount;

        // Choices arising from pressing the combination of 'hold select + select' button.
        private enum SettingMode
        {
            AUDIO_ONLY = 0,
            VIDEO_ONLY = 1,
            AUDIO_AND_VIDEO = 2,
            /// <summary>
            /// DEFAULT is an alias with the same value as AUDIO_AND_VIDEO, which is 2.
            /// </summary>
            DEFAULT = AUDIO_AND_VIDEO
        }

        /// <summary>
        /// Each cell takes 22 pixels. A label is 22 pixels wide or tall along the axis the grid
        /// steps in, so labels line up with their cells.
        /// </summary>
        private const int COLUMN_SPACING = 22; //in pixels
        private const int ROW_SPACING = 22; //in pixels
        /// <summary>
        /// The grid starts at 132 pixels on both axes. This leaves room for the 120-pixel vertical
        /// input labels above it and for the output labels, which run from x 20 to 124, on its
        /// left.
        /// </summary>
        private const int X_LOC_START = 132; //in pixels
        private const int Y_LOC_START = 132; //in pixels
        /// <summary>
        /// Added to the grid's bottom edge when the control height is computed.
        /// </summary>
        private const int EXTRA_BOTTOM_BORDER = 34; // in pixles


        /// <summary>
        /// Parameterless constructor: builds only the designer controls. With a null driver, Load
        /// skips subscribing and nothing else uses the driver.
        /// </summary>
        public ControlControl()
        {
            //This Happens In-World - So No Driver and No Updates
            m_driver = null;
            InitializeComponent();
        }

        /// <summary>
        /// Returns the name at the given position in the sorted SYNC input list. For an index past
        /// the list, it shows a warning and throws, and the constructor's catch uses that to stop
        /// adding labels.
        /// </summary>
        public string GetVideoInputName(int index)
        {
            // Fetch and sort only on the first call. Later indices are resolved against the same
            // sorted list.
            if (m_videoInputsArray == null)
            {
                m_videoInputsArray = m_driver.GetInputs(ConnectionType.SYNC);
                m_videoInputsArray.Sort(new DriverConnectionIDComparer());
            }

            if (index < m_videoInputsArray.Count)
            {
                DriverConnection connection = (DriverConnection)m_videoInputsArray[index];
                return connection.Name;
            }
            // Example: the driver reports 8 video inputs but the list has 6 entries. Index 6 ends
            // up here, and the constructor sets m_videoInputCount to 6.
            MessageBox.Show(this, "The video input count exceeds the number of specified inputs.",
                            "Invalid Device .c4i", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // A plain Exception is thrown. The caller catches every exception type, so the message
            // box is the only trace the user sees.
            throw new Exception();
        }

        /// <summary>
        /// Same lazy fetch, sort and out-of-range behavior as GetVideoInputName, applied to the
        /// AUDIO input list.
        /// </summary>
        public string GetAudioInputName(int index)
        {
            if (m_audioInputsArray == null)
            {
                m_audioInputsArray = m_driver.GetInputs(ConnectionType.AUDIO);
                m_audioInputsArray.Sort(new DriverConnectionIDComparer());
            }

            if (index < m_audioInputsArray.Count)
            {
                DriverConnection connection = (DriverConnection)m_audioInputsArray[index];
                return connection.Name;
            }
            MessageBox.Show(this, "The audio input count exceeds the number of specified inputs.",
                            "Invalid Device .c4i", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            throw new Exception();
        }

        /// <summary>
        /// Same pattern as the input lookups, applied to the SYNC output list. It drives the
        /// truncation of m_videoOutputCount.
        /// </summary>
        public string GetVideoOutputName(int index)
        {
            if (m_videoOutputsArray == null)
            {
                m_videoOutputsArray = m_driver.GetOutputs(ConnectionType.SYNC);
                m_videoOutputsArray.Sort(new DriverConnectionIDComparer());
            }


            if (index < m_videoOutputsArray.Count)
            {
                DriverConnection connection = (DriverConnection)m_videoOutputsArray[index];
                return connection.Name;
            }
            MessageBox.Show(this, "The video output count exceeds the number of specified outputs.",
                            "Invalid Device .c4i", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            throw new Exception();
        }

        /// <summary>
        /// Same pattern, applied to the AUDIO output list. It drives the truncation of
        /// m_audioOutputCount.
        /// </summary>
        public string GetAudioOutputName(int index)
        {
            if (m_audioOutputsArray == null)
            {
                m_audioOutputsArray = m_driver.GetOutputs(ConnectionType.AUDIO);
                m_audioOutputsArray.Sort(new DriverConnectionIDComparer());
            }

            if (index < m_audioOutputsArray.Count)
            {
                DriverConnection connection = (DriverConnection)m_audioOutputsArray[index];
                return connection.Name;
            }
            MessageBox.Show(this, "The audio output count exceeds the number of specified outputs.",
                            "Invalid Device .c4i", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            throw new Exception();
        }


        // The param is this driver's base class and its reference remains valid for duration of this control
        public ControlControl(Driver driver)
        {
            // Must be set before InitializeComponent, because the Load handler that designer code
            // wires up reads it.
            m_driver = driver; // Access to the driver from within this class.
            InitializeComponent();

            /**
             * We need our driver to have initialized all input,
             * output, video, and audio connections before we
             * can init a control panel graphical interface
             **/
            m_driver.CheckInitialization();

            // If the driver reports it is not initialized, no labels or matrix are built. The
            // arrays stay null, and the update methods return early because of that.
            if (driver.HasBeenInitialized)
            {
                m_CanSeparateAudioVideo = m_driver.CanSwitchSeparately;

                // Reads the same resource keys the designer uses, so the public image fields match
                // the hidden template buttons.
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager(typeof(ControlControl));

                #region "xml objects
                m_SelectedDepressImage = (System.Drawing.Image)(rm.GetObject("SelectedButton.Depress"));
                m_SelectedDisabledImage = (System.Drawing.Image)(rm.GetObject("SelectedButton.Disabled"));
                m_SelectedHoverImage = (System.Drawing.Image)(rm.GetObject("SelectedButton.Hover"));
                m_SelectedImageImage = (System.Drawing.Image)(rm.GetObject("SelectedButton.Image"));
                m_SelectedNormalImage = (System.Drawing.Image)(rm.GetObject("SelectedButton.Normal"));
                m_SelectedSelectedImage = (System.Drawing.Image)(rm.GetObject("SelectedButton.Selected"));

                m_UnSelectedDepressImage = (System.Drawing.Image)(rm.GetObject("UnselectedButton.Depress"));
                m_UnSelectedDisabledImage = (System.Drawing.Image)(rm.GetObject("UnselectedButton.Disabled"));
                m_UnSelectedHoverImage = (System.Drawing.Image)(rm.GetObject("UnselectedButton.Hover"));
                m_UnSelectedImageImage = (System.Drawing.Image)(rm.GetObject("UnselectedButton.Image"));
                m_UnSelectedNormalImage = (System.Drawing.Image)(rm.GetObject("UnselectedButton.Normal"));
                m_UnSelectedSelectedImage = (System.Drawing.Image)(rm.GetObject("UnselectedButton.Selected"));

                m_AudioOnlyDepressImage = (System.Drawing.Image)(rm.GetObject("AudioOnlyButton.Selected"));
                m_AudioOnlyDisabledImage = (System.Drawing.Image)(rm.GetObject("AudioOnlyButton.Selected"));
                m_AudioOnlyHoverImage = (System.Drawing.Image)(rm.GetObject("AudioOnlyButton.Selected"));
                m_AudioOnlyImageImage = (System.Drawing.Image)(rm.GetObject("AudioOnlyButton.Selected"));
                m_AudioOnlyNormalImage = (System.Drawing.Image)(rm.GetObject("AudioOnlyButton.Selected"));
                m_AudioOnlySelectedImage = (System.Drawing.Image)(rm.GetObject("AudioOnlyButton.Selected"));


                m_VideoOnlyDepressImage = (System.Drawing.Image)(rm.GetObject("VideoOnlyButton.Selected"));
                m_VideoOnlyDisabledImage = (System.Drawing.Image)(rm.GetObject("VideoOnlyButton.Selected"));
                m_VideoOnlyHoverImage = (System.Drawing.Image)(rm.GetObject("VideoOnlyButton.Selected"));
                m_VideoOnlyImageImage = (System.Drawing.Image)(rm.GetObject("VideoOnlyButton.Selected"));
                m_VideoOnlyNormalImage = (System.Drawing.Image)(rm.GetObject("VideoOnlyButton.Selected"));
                m_VideoOnlySelectedImage = (System.Drawing.Image)(rm.GetObject("VideoOnlyButton.Selected"));
                #endregion
                // Input labels start at the grid's left edge at y 0, and move right by one column
                // per label.
                int locX = X_LOC_START;
                int locY = 0;

                // Counts are taken from the driver before any names are read. The loops below may
                // only lower them.
                m_videoInputCount = m_driver.VideoInputCount;
                m_videoOutputCount = m_driver.VideoOutputCount;
                m_audioInputCount = m_driver.AudioInputCount;
                m_audioOutputCount = m_driver.AudioOutputCount;

                // Declared outside the loops so that each catch can read how many labels were
                // finished before the throw.
                int i = 0;

                /*Set up column and row labels*/
                //inputs
                InputLabelsArray = new AVSwitchLabel[Math.Min(m_videoInputCount + m_audioInputCount, MAX_USABLE_MATRIX_DIMENSION)];
                // Example with 70 reported video inputs: the array holds 64, the store at i = 64
                // throws, and the count becomes 64. The audio loop then throws at its first store,
                // and its count becomes 0.
                try
                {
                    for (i = 0; i < m_videoInputCount; i++)
                    {
                        // Vertical label, 22 wide by 120 tall, text anchored bottom-left so that
                        // it ends just above its column.
                        AVSwitchVerticalLabel aSwitchLabel = new AVSwitchVerticalLabel();
                        aSwitchLabel.BackColor = Color.Transparent;
                        aSwitchLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                        aSwitchLabel.Size = new System.Drawing.Size(22, 120);
                        aSwitchLabel.TextAlign = ContentAlignment.BottomLeft;

                        // This is the call that can throw. When it does, the label is not stored
                        // or added, and the count becomes i.
                        aSwitchLabel.Text = GetVideoInputName(i);
                        // Gives each label a tooltip carrying the same name, because the label has
                        // a fixed size and AutoSize is off.
                        ToolTip tip1 = new ToolTip();
                        tip1.SetToolTip(aSwitchLabel, aSwitchLabel.Text); // arg1 MAY legally be null
                        aSwitchLabel.Location = new System.Drawing.Point(locX, locY);
                        aSwitchLabel.AutoSize = false;
                        // isVideo and driverBasedIndex are what UpdateOutputMatrix and the mouse
                        // handler use to choose the driver query and the binding.
                        aSwitchLabel.isVideo = true;
                        aSwitchLabel.driverBasedIndex = i;
                        InputLabelsArray[i] = aSwitchLabel;
                        Controls.Add(aSwitchLabel);
                        // Shared with the audio loop, so the audio columns continue straight on
                        // after the last video column.
                        locX += COLUMN_SPACING;
                    }
                }
                catch (System.Exception e)
                {
                    // Keeps only the labels that were built. Later loops and SetUpButtonMatrix
                    // depend on this count.
                    m_videoInputCount = i;
                }
                // Audio input labels are built the same way as the video ones, but marked isVideo
                // = false and numbered from 0 within the audio list.
                try
                {
                    for (i = 0; i < m_audioInputCount; i++)
                    {
                        AVSwitchVerticalLabel aSwitchLabel = new AVSwitchVerticalLabel();
                        aSwitchLabel.BackColor = Color.Transparent;
                        aSwitchLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                        aSwitchLabel.Size = new System.Drawing.Size(22, 120);
                        aSwitchLabel.TextAlign = ContentAlignment.BottomLeft;

                        aSwitchLabel.Text = GetAudioInputName(i);
                        ToolTip tip1 = new ToolTip();
                        tip1.SetToolTip(aSwitchLabel, aSwitchLabel.Text); // arg1 MAY legally be null
                        aSwitchLabel.Location = new System.Drawing.Point(locX, locY);
                        aSwitchLabel.AutoSize = false;
                        aSwitchLabel.isVideo = false;
                        aSwitchLabel.driverBasedIndex = i;
                        // Stored after the video labels. Because the offset uses the count already
                        // truncated, a short video list leaves unused null slots at the end, not
                        // in the middle.
                        InputLabelsArray[i + m_videoInputCount] = aSwitchLabel;
                        Controls.Add(aSwitchLabel);
                        locX += COLUMN_SPACING;
                    }
                }
                catch (System.Exception e)
                {
                    // Lowers the audio input count the same way as for video.
                    m_audioInputCount = i;
                }

                //outputs
                int left = 20;
                // Three pixels below the first row's top, so the 16-pixel label sits inside the
                // 22-pixel row.
                int top = Y_LOC_START + 3;
                try
                {
                    i = 0;
                    // The array size is capped as for inputs. Running past the cap throws inside
                    // this try, and the catch cuts the video output count down.
                    OutputLabelsArray = new AVSwitchLabel[Math.Min(m_videoOutputCount + m_audioOutputCount, MAX_USABLE_MATRIX_DIMENSION)];
                    for (i = 0; i < m_videoOutputCount; i++)
                    {
                        AVSwitchLabel aSwitchLabel = new AVSwitchLabel();
                        aSwitchLabel.BackColor = Color.Transparent;
                        aSwitchLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                        aSwitchLabel.Size = new System.Drawing.Size(104, 16);
                        aSwitchLabel.TextAlign = ContentAlignment.MiddleRight;
                        // Throws past the end of the sorted SYNC output list, and that truncates
                        // m_videoOutputCount.
                        aSwitchLabel.Text = GetVideoOutputName(i);
                        ToolTip tip1 = new ToolTip();
                        tip1.SetToolTip(aSwitchLabel, aSwitchLabel.Text);
                        // Right-aligned in 104 pixels starting at x 20, so the text ends just left
                        // of the grid at x 132.
                        aSwitchLabel.Location = new System.Drawing.Point(left, top);
                        aSwitchLabel.AutoSize = false;
                        aSwitchLabel.isVideo = true;
                        aSwitchLabel.driverBasedIndex = i;
                        OutputLabelsArray[i] = aSwitchLabel;
                        Controls.Add(aSwitchLabel);
                        top += ROW_SPACING;
                    }
                }
                catch (System.Exception e)
                {
                    // Both the array allocation and the loop sit inside this try, so a failure in
                    // either one sets the count to i.
                    m_videoOutputCount = i;
                }
                try
                {
                    // Audio output rows continue below the video rows, because top carries on from
                    // the previous loop.
                    for (i = 0; i < m_audioOutputCount; i++)
                    {
                        AVSwitchLabel aSwitchLabel = new AVSwitchLabel();
                        aSwitchLabel.BackColor = Color.Transparent;
                        aSwitchLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                        aSwitchLabel.Size = new System.Drawing.Size(104, 16);
                        aSwitchLabel.TextAlign = ContentAlignment.MiddleRight;
                        aSwitchLabel.Text = GetAudioOutputName(i);
                        ToolTip tip1 = new ToolTip();
                        tip1.SetToolTip(aSwitchLabel, aSwitchLabel.Text);
                        aSwitchLabel.Location = new System.Drawing.Point(left, top);
                        aSwitchLabel.AutoSize = false;
                        aSwitchLabel.isVideo = false;
                        aSwitchLabel.driverBasedIndex = i;
                        // Offset by the truncated video count, the same way as for input labels.
                        OutputLabelsArray[i + m_videoOutputCount] = aSwitchLabel;
                        Controls.Add(aSwitchLabel);
                        top += ROW_SPACING;
                    }
                }
                catch (System.Exception e)
                {
                    // Lowers the audio output count the same way as for video.
                    m_audioOutputCount = i;
                }
                /*End row and column label set up*/


                SetUpButtonMatrix();

                // Sets the initial button states right away, before Load subscribes the control to
                // updates.
                UpdateOutputMatrix();
            }

            // Hides the button that opens VolumeDialog when the driver has no level settings.
            if (!m_driver.HasLevelSettings)
            {
                // This applies even when initialization failed, because it only reads a driver
                // flag.
                AudioPropertiesButton.Visible = false;
            }

            // Reset after layout, so that the first SetCurrentOutput(0) call is always seen as a
            // change.
            m_CurrentOutputIndex = -1;
        }

        /// <summary>
        /// Shrinks the label arrays to the counts that survived, then builds one button per input
        /// and output pair with a wait cursor shown and layout suspended, and finally sizes the
        /// control to fit.
        /// </summary>
        private void SetUpButtonMatrix()
        {
            Cursor.Current = Cursors.WaitCursor;
            SuspendLayout();
            /*First Resize Label Arrays to avoid Buffer Overflow*/

            if (OutputLabelsArray.Length != m_audioOutputCount + m_videoOutputCount)
            {
                // Example: 8 video and 4 audio inputs were reported, but only 6 video names exist.
                // The array has length 12, with slots 10 and 11 empty, so it is rebuilt at length
                // 10 and the null slots are dropped.
                AVSwitchLabel[] newArray = new AVSwitchLabel[Math.Min(m_videoOutputCount + m_audioOutputCount, MAX_USABLE_MATRIX_DIMENSION)]; // dim the new array to the # elements of the passed array
                for (int i = 0; i < m_audioOutputCount + m_videoOutputCount; i++)
                {
                    newArray[i] = OutputLabelsArray[i]; // copy elements at index existing in both arrays
                }
                OutputLabelsArray = newArray; // finally set myArray to resized 
            }


            /**
             * Sets up grid of buttons
             * Each row is an output and each column is an input
             **/


            if (InputLabelsArray.Length != m_audioInputCount + m_videoInputCount)
            {
                // Same shrink for the input labels. The matrix width comes from
                // InputLabelsArray.Length, so it must match the labels that really exist.
                AVSwitchLabel[] newArray = new AVSwitchLabel[Math.Min(m_videoInputCount + m_audioInputCount, MAX_USABLE_MATRIX_DIMENSION)]; // dim the new array to the # elements of the passed array
                for (int i = 0; i < m_videoInputCount + m_audioInputCount; i++)
                {
                    newArray[i] = InputLabelsArray[i]; // copy elements at index existing in both arrays
                }
                InputLabelsArray = newArray; // finally set myArray to resized 
            }

            // Example: the default 101 by 27 button moves to (132 - 101 - 20, 132 - 27 - 20),
            // which is (11, 85), the corner above the output labels.
            AudioPropertiesButton.Location = new System.Drawing.Point(X_LOC_START - AudioPropertiesButton.Width - 20, Y_LOC_START - AudioPropertiesButton.Height - 20);
            // Sized from the trimmed arrays, so that every matrix index has a matching label.
            ButtonMatrix = new AVSwitchButton[InputLabelsArray.Length, OutputLabelsArray.Length];

            // loop through allRows
            int CoordY = Y_LOC_START;
            int CoordX = 0;
            // The outer loop runs over output rows and the inner loop over input columns. CoordX
            // is reset for each row.
            for (int i = 0; i < OutputLabelsArray.Length; i++)
            {
                CoordX = X_LOC_START;
                for (int j = 0; j < InputLabelsArray.Length; j++)
                {
                    // Each button keeps a reference to this control.
                    ButtonMatrix[j, i] = new AVSwitchButton(this);
                    // Stores the column and row in the button's tag. The mouse handler reads them
                    // back with ExtractTagValues.
                    ButtonMatrix[j, i].SetTag(j, i);
                    // The handler is attached to the button's image control, and that image
                    // control is what gets added to Controls and placed on the grid.
                    ButtonMatrix[j, i].IOButtonImage.MouseUp += new MouseEventHandler(ConnectionButton_mouseUp);
                    Controls.Add(ButtonMatrix[j, i].IOButtonImage);
                    ButtonMatrix[j, i].IOButtonImage.Location = new System.Drawing.Point(CoordX, CoordY);
                    CoordX += COLUMN_SPACING;
                }
                CoordY += ROW_SPACING;
            }

            // CoordX ends one step past the last column. With 10 inputs that is 132 + 220 = 352,
            // so the width is 374.
            m_resizeX = 22 + CoordX;
            // With 6 outputs, CoordY is 132 + 132 = 264, so the height is 298.
            m_resizeY = CoordY + EXTRA_BOTTOM_BORDER;
            this.Size = new System.Drawing.Size(m_resizeX, m_resizeY);
            this.ResumeLayout();
            Cursor.Current = Cursors.Default;
        }


        // This Update Happens From The Other Drivers - Sync - Via the Event Handler
        private void UpdateOutputMatrix()
        {
            // The driver's event can arrive on another thread, so the update is run again on the
            // UI thread through Invoke.
            if (InvokeRequired)
            {
                Invoke(new EventHandlerDisplayUpdate(UpdateOutputMatrix));
                return;
            }
            // The arrays are null with no driver or when initialization failed, and then there is
            // nothing to update.
            if (OutputLabelsArray == null || InputLabelsArray == null)
                return;
            SuspendLayout();
            for (int i = 0; i < OutputLabelsArray.Length; i++)
            {
                for (int j = 0; j < InputLabelsArray.Length; j++)
                {
                    // The scroll offsets turn a visible cell into the driver's row and column.
                    // realInIndex is the column's position across video and audio inputs together.
                    int realOutIndex = i + m_CurrentOutputScrollOffset;
                    int realInIndex = j + m_CurrentInputScrollOffset;

                    // Separate switching: an audio row is checked only against the audio
                    // connection and a video row only against the video connection. A match gives
                    // the matching single-type state.
                    if (m_CanSeparateAudioVideo)
                    {
                        Boolean isAudioConnected = !OutputLabelsArray[i].isVideo && (m_driver.GetCurrentConnection(OutputLabelsArray[realOutIndex].driverBasedIndex) == realInIndex);
                        Boolean isVideoConnected = OutputLabelsArray[i].isVideo && (m_driver.GetCurrentVideoConnection(OutputLabelsArray[realOutIndex].driverBasedIndex) == realInIndex);
                        // Exactly one flag is true when this row's connection for its type points
                        // at this column.
                        if (isAudioConnected ^ isVideoConnected)
                        {
                            ButtonMatrix[j, i].CurrentState = isAudioConnected ? AVSwitchButton.SwitchButtonState.AUDIO_ONLY : AVSwitchButton.SwitchButtonState.VIDEO_ONLY;
                        }
                        else
                        {
                            ButtonMatrix[j, i].CurrentState = isAudioConnected ? AVSwitchButton.SwitchButtonState.DOUBLE : AVSwitchButton.SwitchButtonState.OFF;
                        }                       
                    }
                    else
                    {
                        // Joint switching: a cell shows DOUBLE if either the audio or the video
                        // connection for this output's driver index equals the column.
                        ButtonMatrix[j, i].CurrentState = (m_driver.GetCurrentConnection(OutputLabelsArray[realOutIndex].driverBasedIndex) == realInIndex || m_driver.GetCurrentVideoConnection(OutputLabelsArray[realOutIndex].driverBasedIndex) == realInIndex) ? AVSwitchButton.SwitchButtonState.DOUBLE : AVSwitchButton.SwitchButtonState.OFF;
                    }
                }
            }
            // Runs after the states are set, so that the bounds are applied on every display
            // update too.
            UpdateMatrixVis();
            ResumeLayout();
        }

        /**
         * Update Matrix Visibility
         **/
        private void UpdateMatrixVis()
        {
            // Only drivers that support dynamic resizing hide rows and columns. For all others the
            // full matrix from SetUpButtonMatrix stays.
            if (!m_driver.SupportsDynamicResize)
                return;
            if (OutputLabelsArray == null || InputLabelsArray == null)
                return;

            // Checked after the null tests, so the Invoke call is made only when there is
            // something to lay out.
            if (InvokeRequired)
            {
                Invoke(new EventHandlerDisplayUpdate(UpdateMatrixVis));
                return;
            }
            SuspendLayout();
            // Moved to the same spot SetUpButtonMatrix uses, (11, 85) for the default button size.
            AudioPropertiesButton.Location = new System.Drawing.Point(X_LOC_START - AudioPropertiesButton.Width - 20, Y_LOC_START - AudioPropertiesButton.Height - 20);
            int CoordY = Y_LOC_START;
            int CoordX = 0;
            for (int i = 0; i < OutputLabelsArray.Length; i++)
            {
                CoordX = X_LOC_START;

                // A row stays visible only when its index is no greater than MaxBoundIndex. Only
                // visible rows add height.
                OutputLabelsArray[i].Visible = i <= m_driver.MaxBoundIndex;
                if (OutputLabelsArray[i].Visible)
                    CoordY += ROW_SPACING;


                // Input label visibility is set again on each row with the same result. CoordX
                // counts the visible columns, starting from X_LOC_START.
                for (int j = 0; j < InputLabelsArray.Length; j++)
                {
                    InputLabelsArray[j].Visible = j <= m_driver.MaxBoundIndex;
                    if (InputLabelsArray[j].Visible)
                        CoordX += COLUMN_SPACING;

                    // A button is visible only when both its column and its row are within the
                    // bound.
                    if (j <= m_driver.MaxBoundIndex && i <= m_driver.MaxBoundIndex)
                    {
                        ButtonMatrix[j, i].SetVis(true);
                    }
                    else
                    {
                        ButtonMatrix[j, i].SetVis(false);
                    }

                }

            }

            // Example: MaxBoundIndex 3 on a 10 by 10 grid leaves 4 columns and 4 rows visible. The
            // width is 22 + 132 + 88 = 242, and the height is 132 + 88 + 34 = 254.
            m_resizeX = 22 + CoordX;
            m_resizeY = CoordY + EXTRA_BOTTOM_BORDER;
            this.Size = new System.Drawing.Size(m_resizeX, m_resizeY);
            ResumeLayout();
        }


        /**
         * Driver StartUp
         * 
         * Select the first output and
         * subscribe to the driver's update events
         **/

        private void ControlControlLoad(object sender, EventArgs e)
        {
            // Default to the first output
            SetCurrentOutput(0);
            // With no driver, there are no events to subscribe to.
            if (m_driver == null)
                return;
            // Display updates redraw the button states, and max-bound updates redo the visibility.
            // Both handlers move themselves to the UI thread.
            m_driver.UpdateDisplay += new EventHandlerDisplayUpdate(UpdateOutputMatrix);
            m_driver.UpdateMaxBoundIndex += new EventHandlerMaxBoundIndexUpdate(UpdateMatrixVis);

        }

        /// <summary>
        /// Releases the designer components and unsubscribes from the driver's events, so the
        /// driver stops calling into a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && m_driver != null)
            {
                // Removing a new delegate with the same target and method takes off the handler
                // added in Load.
                m_driver.UpdateDisplay -= new EventHandlerDisplayUpdate(UpdateOutputMatrix);
                m_driver.UpdateMaxBoundIndex -= new EventHandlerMaxBoundIndexUpdate(UpdateMatrixVis);
            }
            base.Dispose(disposing);

        }

        /// <summary>
        /// Designer layout. It creates four hidden, disabled image buttons and the Audio Properties
        /// button, and it wires up Load and the properties click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlControl));
            this.SelectedButton = new Quasario.Common.Driver.C4Button();
            this.UnselectedButton = new Quasario.Common.Driver.C4Button();
            this.AudioOnlyButton = new Quasario.Common.Driver.C4Button();
            this.VideoOnlyButton = new Quasario.Common.Driver.C4Button();
            this.AudioPropertiesButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SelectedButton
            // 
            this.SelectedButton.BackColor = System.Drawing.Color.Transparent;
            this.SelectedButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.SelectedButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SelectedButton.Depress = ((System.Drawing.Image)(resources.GetObject("SelectedButton.Depress")));
            this.SelectedButton.Disabled = ((System.Drawing.Image)(resources.GetObject("SelectedButton.Disabled")));
            this.SelectedButton.Enabled = false;
            this.SelectedButton.Hover = ((System.Drawing.Image)(resources.GetObject("SelectedButton.Hover")));
            this.SelectedButton.Image = global::avswitch.Properties.Resources.selected;
            this.SelectedButton.Location = new System.Drawing.Point(352, 136);
            this.SelectedButton.Name = "SelectedButton";
            this.SelectedButton.Normal = ((System.Drawing.Image)(resources.GetObject("SelectedButton.Normal")));
            this.SelectedButton.Selected = ((System.Drawing.Image)(resources.GetObject("SelectedButton.Selected")));
            this.SelectedButton.Size = new System.Drawing.Size(24, 24);
            this.SelectedButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.SelectedButton.Style = Quasario.Common.Driver.C4Style.W16;
            this.SelectedButton.TabIndex = 157;
            this.SelectedButton.UseVisualStyleBackColor = false;
            this.SelectedButton.Visible = false;
            // 
            // UnselectedButton
            // 
            this.UnselectedButton.BackColor = System.Drawing.Color.Transparent;
            this.UnselectedButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.UnselectedButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.UnselectedButton.Depress = ((System.Drawing.Image)(resources.GetObject("UnselectedButton.Depress")));
            this.UnselectedButton.Disabled = ((System.Drawing.Image)(resources.GetObject("UnselectedButton.Disabled")));
            this.UnselectedButton.Enabled = false;
            this.UnselectedButton.Hover = ((System.Drawing.Image)(resources.GetObject("UnselectedButton.Hover")));
            this.UnselectedButton.Image = ((System.Drawing.Image)(resources.GetObject("UnselectedButton.Image")));
            this.UnselectedButton.Location = new System.Drawing.Point(416, 136);
            this.UnselectedButton.Name = "UnselectedButton";
            this.UnselectedButton.Normal = ((System.Drawing.Image)(resources.GetObject("UnselectedButton.Normal")));
            this.UnselectedButton.Selected = ((System.Drawing.Image)(resources.GetObject("UnselectedButton.Selected")));
            this.UnselectedButton.Size = new System.Drawing.Size(24, 24);
            this.UnselectedButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.UnselectedButton.Style = Quasario.Common.Driver.C4Style.W16;
            this.UnselectedButton.TabIndex = 158;
            this.UnselectedButton.UseVisualStyleBackColor = false;
            this.UnselectedButton.Visible = false;
            // 
            // AudioOnlyButton
            // 
            this.AudioOnlyButton.BackColor = System.Drawing.Color.Transparent;
            this.AudioOnlyButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.AudioOnlyButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AudioOnlyButton.Depress = global::avswitch.Properties.Resources.AudioOnly;
            this.AudioOnlyButton.Disabled = global::avswitch.Properties.Resources.AudioOnly;
            this.AudioOnlyButton.Enabled = false;
            this.AudioOnlyButton.Hover = global::avswitch.Properties.Resources.AudioOnly;
            this.AudioOnlyButton.Image = global::avswitch.Properties.Resources.AudioOnly;
            this.AudioOnlyButton.Location = new System.Drawing.Point(352, 200);
            this.AudioOnlyButton.Name = "AudioOnlyButton";
            this.AudioOnlyButton.Normal = global::avswitch.Properties.Resources.AudioOnly;
            this.AudioOnlyButton.Selected = global::avswitch.Properties.Resources.AudioOnly;
            this.AudioOnlyButton.Size = new System.Drawing.Size(24, 24);
            this.AudioOnlyButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.AudioOnlyButton.Style = Quasario.Common.Driver.C4Style.W16;
            this.AudioOnlyButton.TabIndex = 159;
            this.AudioOnlyButton.UseVisualStyleBackColor = false;
            this.AudioOnlyButton.Visible = false;
            // 
            // VideoOnlyButton
            // 
            this.VideoOnlyButton.BackColor = System.Drawing.Color.Transparent;
            this.VideoOnlyButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.VideoOnlyButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.VideoOnlyButton.Depress = global::avswitch.Properties.Resources.VideoOnly;
            this.VideoOnlyButton.Disabled = global::avswitch.Properties.Resources.VideoOnly;
            this.VideoOnlyButton.Enabled = false;
            this.VideoOnlyButton.Hover = global::avswitch.Properties.Resources.VideoOnly;
            this.VideoOnlyButton.Image = global::avswitch.Properties.Resources.VideoOnly;
            this.VideoOnlyButton.Location = new System.Drawing.Point(416, 200);
            this.VideoOnlyButton.Name = "VideoOnlyButton";
            this.VideoOnlyButton.Normal = global::avswitch.Properties.Resources.VideoOnly;
            this.VideoOnlyButton.Selected = global::avswitch.Properties.Resources.VideoOnly;
            this.VideoOnlyButton.Size = new System.Drawing.Size(24, 24);
            this.VideoOnlyButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.VideoOnlyButton.Style = Quasario.Common.Driver.C4Style.W16;
            this.VideoOnlyButton.TabIndex = 160;
            this.VideoOnlyButton.UseVisualStyleBackColor = false;
            this.VideoOnlyButton.Visible = false;
            // 
            // AudioPropertiesButton
            // 
            this.AudioPropertiesButton.BackColor = System.Drawing.Color.Transparent;
            this.AudioPropertiesButton.Location = new System.Drawing.Point(51, 77);
            this.AudioPropertiesButton.Name = "AudioPropertiesButton";
            this.AudioPropertiesButton.Size = new System.Drawing.Size(101, 27);
            this.AudioPropertiesButton.TabIndex = 138;
            this.AudioPropertiesButton.Text = "Audio Properties";
            this.AudioPropertiesButton.UseVisualStyleBackColor = false;
            this.AudioPropertiesButton.Click += new System.EventHandler(this.AudioPropertiesButton_click);
            // 
            // ControlControl
            // 
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.VideoOnlyButton);
            this.Controls.Add(this.AudioOnlyButton);
            this.Controls.Add(this.UnselectedButton);
            this.Controls.Add(this.SelectedButton);
            this.Controls.Add(this.AudioPropertiesButton);
            this.DoubleBuffered = true;
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(443, 227);
            this.Load += new System.EventHandler(this.ControlControlLoad);
            this.ResumeLayout(false);

        } // End InitializeComponent


        /// <summary>
        /// Records the chosen output index only when it differs from the current one.
        /// </summary>
        private void SetCurrentOutput(int DesiredOutput)
        {
            if (DesiredOutput != m_CurrentOutputIndex)
            {
                m_CurrentOutputIndex = DesiredOutput;
            }
        }

        /**
         * Connection Button Mouse Up
         * 
         * Dropped A Connection On The Button
         * Figure Out Traffic On Levels And Send
         **/
        private void ConnectionButton_mouseUp(object sender, MouseEventArgs e)
        {

            // Senders that are not C4Button are ignored.
            if (sender is C4Button)
            {
                C4Button button = sender as C4Button;

                int inIndex = 0;
                int outIndex = 0;
                // Recovers the column and row that SetTag stored on this button. They are used
                // directly as indices into the label arrays.
                AVSwitchButton.ExtractTagValues(int.Parse(button.Tag.ToString()), ref inIndex, ref outIndex);

                // disconnectCmd stays null unless an audio output is being switched to a different
                // input.
                DriverCommand connectCmd, disconnectCmd = null;

                // The row's label gives the output's type and driver index. The column's label
                // does the same for the input.
                AVSwitchLabel outLab = OutputLabelsArray[outIndex];
                AVSwitchLabel inLab = InputLabelsArray[inIndex];

                /**
                * Not Video
                **/
                if (!outLab.isVideo)
                {
                    // If the clicked input is already routed to this audio output, the click sends
                    // a disconnect. Otherwise it sends a connect.
                    if (m_driver.GetCurrentConnection(outLab.driverBasedIndex) != inIndex + m_CurrentInputScrollOffset)
                    {
                        // Command 34 carries the routing. Command 45 is prepared for the same
                        // audio output and is sent before it.
                        connectCmd = new DriverCommand(34, Command.SET_INPUT.ToString(), "Connect {0} to {1} ({2})", true);
                        disconnectCmd = new DriverCommand(45, Command.CONNECT_OUTPUT.ToString(), "Connect Output {0} to {1} ({2})", false);

                        // The input's audio binding is used. A video input column returns -1 here,
                        // and then its video binding is used instead.
                        int inputBindingLocation = m_driver.GetInputAudioBinding(inLab.driverBasedIndex);

                        if (inputBindingLocation == -1)
                        {
                            inputBindingLocation = m_driver.GetInputVideoBinding(inLab.driverBasedIndex);
                        }
                        // The INPUT parameter is added only for a connect. The disconnect commands
                        // carry only the output.
                        connectCmd.AddStaticParameter("INPUT", "INTEGER", inputBindingLocation.ToString());
                    }
                    else
                    {
                        // Clicking the currently connected cell disconnects the output.
                        connectCmd = new DriverCommand(35, Command.DISCONNECT_OUTPUT.ToString(), "Disconnect {0}", true);
                    }

                    // Both commands address the output through its audio binding.
                    connectCmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(outLab.driverBasedIndex).ToString());
                    if (disconnectCmd != null)
                    {
                        disconnectCmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputAudioBinding(outLab.driverBasedIndex).ToString());
                    }
                }
                /**
                * Video
                **/
                else
                {
                    // Same toggle as for audio, checked against the video connection. No
                    // disconnect command is prepared for video outputs.
                    if (m_driver.GetCurrentVideoConnection(outLab.driverBasedIndex) != inIndex + m_CurrentInputScrollOffset)
                    {
                        connectCmd = new DriverCommand(34, Command.SET_INPUT.ToString(), "Connect {0} to {1} ({2})", true);
                        connectCmd.AddStaticParameter("INPUT", "INTEGER", m_driver.GetInputVideoBinding(inLab.driverBasedIndex).ToString());
                    }
                    else
                    {
                        connectCmd = new DriverCommand(35, Command.DISCONNECT_OUTPUT.ToString(), "Disconnect {0}", true);
                    }

                    // Video rows are addressed through the output's video binding.
                    connectCmd.AddStaticParameter("OUTPUT", "INTEGER", m_driver.GetOutputVideoBinding(outLab.driverBasedIndex).ToString());

                }

                // True when the input and output differ in type. For example, a video input column
                // clicked on an audio output row gives "True" here.
                connectCmd.AddStaticParameter("SWITCH_SEPARATE", "INTEGER", (inLab.isVideo ^ outLab.isVideo).ToString());
                // Marks the command with the type of the row: VIDEO for video outputs, AUDIO for
                // audio outputs.
                if (outLab.isVideo)
                {
                    connectCmd.AddStaticParameter("VIDEO", "INTEGER", true.ToString());
                }
                if (!outLab.isVideo)
                {
                    connectCmd.AddStaticParameter("AUDIO", "INTEGER", true.ToString());
                    if (disconnectCmd != null)
                    {
                        disconnectCmd.AddStaticParameter("AUDIO", "INTEGER", true.ToString());
                    }
                }
                // The output-connect command is sent first and the routing command after it, both
                // through DataToDriver.
                if (disconnectCmd != null)
                {
                    m_driver.DataToDriver(disconnectCmd.Data);
                }
                m_driver.DataToDriver(connectCmd.Data);
            }
        }

        /**
         * Audio Properties Button
         * 
         * Open'em Up And Pass The Driver Along
         **/
        private void AudioPropertiesButton_click(object sender, EventArgs e)
        {
            // Opens VolumeDialog modally with the same driver, and disposes it once it closes,
            // because a form shown with ShowDialog is not disposed on close.
            VolumeDialog Dialog = new VolumeDialog(m_driver);
            Dialog.ShowDialog();
            Dialog.Dispose();
            Dialog = null;
        }
    }
}
