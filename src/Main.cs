/*
 * Runs a settings window for launching a game. It reads a per-user INI configuration, creating it
 * from the shipped defaults on first run, and lets the user pick a display adapter and resolution,
 * the audio mode, the interface language and keyboard or gamepad bindings. It then writes the
 * configuration back and can start the game executable. Main_Load drives startup in a fixed order:
 * read the config, list adapters and modes, restore the saved selections, open a DirectInput game
 * controller, then start a 50 ms timer that polls it. Settings live in m-prefixed fields that
 * event handlers edit, and the dirty flag tracks edits that are not yet saved. Bindings sit in
 * parallel arrays indexed by control number, and each mapping row carries that number in a third
 * subitem so handlers can find the slot again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Globalization;


using SD = SlimDX;
using SDD3D9 = SlimDX.Direct3D9;
using SDDI = SlimDX.DirectInput;


namespace EvlaRix
{
    public partial class Main : Form
    {
        // **********************************
        // Member Variables
        // **********************************
        // Variables that are read in through the config file
        private int mAdapterIndex;
        /// <summary>
        /// Width, height and refresh rate of the chosen mode. They are loaded from the config and
        /// then overwritten by whatever the display mode list selects, which is why Main_Load
        /// copies them before enumerating.
        /// </summary>
        private int mDisplayWidth;
        private int mDisplayHeight;
        private int mRefreshRate;
        /// <summary>
        /// Mirrors the two filter checkboxes. When false, EnumerateDisplayModes lists only 60 Hz
        /// modes, or only modes with the desktop's aspect ratio.
        /// </summary>
        private bool mShowAllRefreshRates;
        private bool mShowAllAspects;
        /// <summary>
        /// When false, EnumerateDisplayModes returns at once, and the list holds the fixed windowed
        /// sizes instead.
        /// </summary>
        private bool mFullScreen;
        /// <summary>
        /// SaveAppConfigFile writes this as its integer value, 0, 1 or 2, under Performance Speed.
        /// </summary>
        enum HardwareSpeed { Slow=0, Normal, Fast }
        private HardwareSpeed mHardwareSpeed;
        /// <summary>
        /// 0 until a config has been saved once; SaveAppConfigFile sets it to 1. It decides whether
        /// mode selection prefers the desktop mode (0) or the saved mode (above 0).
        /// </summary>
        private int mVersion;
        private bool mAudioHardwareAcceleration;

        /// <summary>
        /// Controls whose array index is below this count are drawn grey and cannot stay selected
        /// in the mapping list, so they cannot be rebound.
        /// </summary>
        private int mTotalUnchangeableControls;

        // lists of control information
        private string[] mDescription;
        /// <summary>
        /// Parallel arrays, MAX_CONTROLS long and indexed by control number from 0, so section
        /// Control_1 is index 0. Slots past TotalControls keep the values the constructor gave
        /// them.
        /// </summary>
        private int[] mCommandID;
        /// <summary>
        /// Holds a JoystickIDs value, or -1 for no binding.
        /// </summary>
        private int[] mJoystickID;
        private Keys[] mKeyboardID;
        /// <summary>
        /// Whether a control expects a digital (button) or analog (axis) input. AssignMapping_Click
        /// checks every new binding against it.
        /// </summary>
        private JoystickInputTypes[] mCommandType;
        /// <summary>
        /// Hidden controls get no row in the mapping list, so a row's position and its array index
        /// can differ.
        /// </summary>
        private bool[] mHidden;
        /// <summary>
        /// Read from the config and written back unchanged. When true and a controller is open,
        /// Main_Load starts the controls tab on the joystick list.
        /// </summary>
        private bool mUseJoystick;


        private bool DontUpdateSelectedItem;        // true if the SelectedItem for DisplayModeView should not be updated because of a programmatic action

        //system member vars
        private ParameterBlockCollection pb = new ParameterBlockCollection();
        /// <summary>
        /// Number of Control_N sections read. It must not exceed MAX_CONTROLS, or the loops in
        /// LoadAppConfigFile index past the arrays.
        /// </summary>
        private int mTotalControls = 0;

        /// <summary>
        /// One DirectInput object for the form's lifetime. Controller devices are created from it,
        /// and Main_FormClosed disposes it.
        /// </summary>
        SlimDX.DirectInput.DirectInput dinput = new SlimDX.DirectInput.DirectInput();
        /// <summary>
        /// True while there are edits not yet saved; only SetDirty changes it.
        /// </summary>
        Boolean dirty = false;
        /// <summary>
        /// Holds the loaded language file. Every caption and message box text is read from its Keys
        /// section.
        /// </summary>
        private ParameterBlockCollection languagePB = new ParameterBlockCollection();
        /// <summary>
        /// Forms the name of the per-user config folder.
        /// </summary>
        String gameName = "Motocross Matchup";
        /// <summary>
        /// Base name of the executable that LaunchGame_Click starts from the startup folder.
        /// </summary>
        String gameExeName = "motocross_matchup_pro";
        /// <summary>
        /// Localised message box texts, filled in by SetDefaultLanguage.
        /// </summary>
        string mMessageUnableToLoadDefaultConfig = "";
        string mMessageError = "";
        string mMessageAssignDigitalAnalog = "";
        string mMessageUnableToLoadGame = "";
        string mMessageKeyAlreadyAssigned = "";
        string mMessageUnassigned = "";

        /// <summary>
        /// Length of every per-control array; indexes from 0 to 49 are valid.
        /// </summary>
        private const int MAX_CONTROLS = 50;

        // keyboard value of a control that has no key assigned
        private const Keys UnassignedKey = (Keys)(-1);

        /// <summary>
        /// The numeric order matches LanguageList indexes 0 to 4, which
        /// LanguageList_SelectedIndexChanged and SetDefaultLanguage both rely on.
        /// </summary>
        private enum Language { EN=0, FR, IT, DE, ES, LANGUAGE_COUNT };
        private Language mDefaultLanguage;
        /// <summary>
        /// Base name of the language file under Config; for example, french gives
        /// Config\french.ini.
        /// </summary>
        String mDefaultLanguageFileNameString;

        /// <summary>
        /// Values 0 to 22, stored in mJoystickID and used directly as indexes into
        /// JoystickDisplayText and JoystickType. Button0 to Button12 are used as DirectInput button
        /// indexes by the timer.
        /// </summary>
        enum JoystickIDs
        {
            Button0, Button1, Button2, Button3,
            Button4, Button5, Button6, Button7,
            Button8, Button9, Button10, Button11,
            Button12,
            LeftAnalogStick_X_Axis, LeftAnalogStick_Y_Axis,
            RightAnalogStick_X_Axis, RightAnalogStick_Y_Axis,
            Left_Trigger, Right_Trigger,
            Dpad_Up, Dpad_Down, Dpad_Left, Dpad_Right
        };
        /// <summary>
        /// 35 slots, of which the constructor fills the 23 that JoystickIDs indexes.
        /// </summary>
        String[] JoystickDisplayText = new String[35];
        /// <summary>
        /// Kind of input a control takes or a controller input gives; binding requires the two to
        /// match.
        /// </summary>
        enum JoystickInputTypes
        {
            Digital,
            Analog
        }
        /// <summary>
        /// Digital or analog type of each controller input, indexed by JoystickIDs, alongside
        /// JoystickDisplayText.
        /// </summary>
        JoystickInputTypes[] JoystickType = new JoystickInputTypes[35];


        // for joystick input
        SlimDX.DirectInput.Joystick JoyStick = null;
        /// <summary>
        /// Last controller state read without error. A failed read leaves the previous state in
        /// place, and the timer reads from whatever is here.
        /// </summary>
        SlimDX.DirectInput.JoystickState state = new SlimDX.DirectInput.JoystickState();
        private System.Windows.Forms.Timer joystickInputTimer;
        /// <summary>
        /// Time of the last input the timer noticed; the prompt label goes back to waiting once
        /// this ages.
        /// </summary>
        private DateTime LastInputTime = new DateTime();
        /// <summary>
        /// Last controller input shown in the prompt, and the value AssignMapping_Click binds.
        /// Starts as Button0.
        /// </summary>
        JoystickIDs LastButtonPressed = new JoystickIDs();
        /// <summary>
        /// Key copied from mKey on each keyboard-mode tick; starts as Keys.None.
        /// </summary>
        Keys LastKeyPressed = new Keys();

        List<System.Windows.Forms.Keys> allowedkeys = new List<System.Windows.Forms.Keys>();



        /// <summary>
        /// Sets up the fixed data before Load runs: language, empty binding arrays, controller
        /// input tables, the polling timer and the hardware speed. No config has been read yet.
        /// </summary>
        public Main()
        {
            InitializeComponent();


            // set up the default language if necessary
            if (0 == mVersion)
            {
                // No config has been read at this point, so mVersion still holds 0 and this guess
                // runs on every start; LoadAppConfigFile later replaces it with the saved
                // language. The culture name is matched by substring in the order fr, it, de, es,
                // so fr-CA gives French and en-US falls through to English.
                String currentCultureName = System.Globalization.CultureInfo.CurrentCulture.Name;
                if (currentCultureName.Contains("fr"))
                {
                    mDefaultLanguage = Language.FR;
                }
                else if (currentCultureName.Contains("it"))
                {
                    mDefaultLanguage = Language.IT;
                }
                else if (currentCultureName.Contains("de"))
                {
                    mDefaultLanguage = Language.DE;
                }
                else if (currentCultureName.Contains("es"))
                {
                    mDefaultLanguage = Language.ES;
                }
                else
                {
                    mDefaultLanguage = Language.EN;
                }
                // Loads the language file, so languagePB is filled before SetDirty at the end of
                // the constructor reads the apply button text from it. Setting
                // LanguageList.SelectedIndex inside this call also raises
                // LanguageList_SelectedIndexChanged.
                SetDefaultLanguage(mDefaultLanguage);
            }

            // set up the lists of control data
            mDescription = new string[MAX_CONTROLS];
            mJoystickID = new int[MAX_CONTROLS];
            for (int i = 0; i < MAX_CONTROLS; i++)
            {
                // -1 marks no joystick binding, the value DisplayJoystickMappings shows as
                // unassigned.
                mJoystickID[i] = -1;
            }
            mCommandID = new int[MAX_CONTROLS];
            for (int i = 0; i < MAX_CONTROLS; i++)
            {
                mCommandID[i] = -1;
            }
            mKeyboardID = new Keys[MAX_CONTROLS];
            for (int i = 0; i < MAX_CONTROLS; i++)
            {
                // Keyboard slots start unassigned; UnassignedKey is the value
                // DisplayKeyboardMappings and the presets use for no key.
                mKeyboardID[i] = UnassignedKey;
            }
            mCommandType = new JoystickInputTypes[MAX_CONTROLS];
            for (int i = 0; i < MAX_CONTROLS; i++)
            {
                // -1 is neither Digital nor Analog, so an unused slot matches no input type.
                mCommandType[i] = (JoystickInputTypes)(-1);
            }
            mHidden = new bool[MAX_CONTROLS];


            // Name and type of each controller input, indexed by JoystickIDs. The timer shows the
            // name, and AssignMapping_Click compares the type with the control's mCommandType.
            JoystickDisplayText[(int)JoystickIDs.Button0] = "Button A";
            JoystickType[(int)JoystickIDs.Button0] = JoystickInputTypes.Digital;
            JoystickDisplayText[(int)JoystickIDs.Button1] = "Button B";
            JoystickType[(int)JoystickIDs.Button1] = JoystickInputTypes.Digital;
            JoystickDisplayText[(int)JoystickIDs.Button2] = "Button X";
            JoystickType[(int)JoystickIDs.Button2] = JoystickInputTypes.Digital;
            JoystickDisplayText[(int)JoystickIDs.Button3] = "Button Y";
            JoystickType[(int)JoystickIDs.Button3] = JoystickInputTypes.Digital;
            JoystickDisplayText[(int)JoystickIDs.Button4] = "Button LB";
            JoystickType[(int)JoystickIDs.Button4] = JoystickInputTypes.Digital;
            JoystickDisplayText[(int)JoystickIDs.Button5] = "Button RB";
            JoystickType[(int)JoystickIDs.Button5] = JoystickInputTypes.Digital;
            JoystickDisplayText[(int)JoystickIDs.Button6] = "Button Back";
            JoystickType[(int)JoystickIDs.Button6] = JoystickInputTypes.Digital;
            JoystickDisplayText[(int)JoystickIDs.Button7] = "Button Start";
            JoystickType[(int)JoystickIDs.Button7] = JoystickInputTypes.Digital;
            JoystickDisplayText[(int)JoystickIDs.Button8] = "Button Left Analog Stick";
            JoystickType[(int)JoystickIDs.Button8] = JoystickInputTypes.Digital;
            JoystickDisplayText[(int)JoystickIDs.Button9] = "Button Right Analog Stick";
            JoystickType[(int)JoystickIDs.Button9] = JoystickInputTypes.Digital;
            JoystickDisplayText[(int)JoystickIDs.Button10] = "Button 10";
            JoystickType[(int)JoystickIDs.Button10] = JoystickInputTypes.Digital;
            JoystickDisplayText[(int)JoystickIDs.Button11] = "Button 11";
            JoystickType[(int)JoystickIDs.Button11] = JoystickInputTypes.Digital;
            JoystickDisplayText[(int)JoystickIDs.Button12] = "Button 12";
            JoystickType[(int)JoystickIDs.Button12] = JoystickInputTypes.Digital;
            JoystickDisplayText[(int)JoystickIDs.LeftAnalogStick_X_Axis] = "Left Analog Stick - X Axis";
            // Stick axes and triggers are Analog, so only these can be bound to Analog commands.
            JoystickType[(int)JoystickIDs.LeftAnalogStick_X_Axis] = JoystickInputTypes.Analog;
            JoystickDisplayText[(int)JoystickIDs.LeftAnalogStick_Y_Axis] = "Left Analog Stick - Y Axis";
            JoystickType[(int)JoystickIDs.LeftAnalogStick_Y_Axis] = JoystickInputTypes.Analog;
            JoystickDisplayText[(int)JoystickIDs.RightAnalogStick_X_Axis] = "Right Analog Stick - X Axis";
            JoystickType[(int)JoystickIDs.RightAnalogStick_X_Axis] = JoystickInputTypes.Analog;
            JoystickDisplayText[(int)JoystickIDs.RightAnalogStick_Y_Axis] = "Right Analog Stick - Y Axis";
            JoystickType[(int)JoystickIDs.RightAnalogStick_Y_Axis] = JoystickInputTypes.Analog;
            JoystickDisplayText[(int)JoystickIDs.Left_Trigger] = "Left Trigger";
            JoystickType[(int)JoystickIDs.Left_Trigger] = JoystickInputTypes.Analog;
            JoystickDisplayText[(int)JoystickIDs.Right_Trigger] = "Right Trigger";
            JoystickType[(int)JoystickIDs.Right_Trigger] = JoystickInputTypes.Analog;
            JoystickDisplayText[(int)JoystickIDs.Dpad_Up] = "Button Dpad Up";
            JoystickType[(int)JoystickIDs.Dpad_Up] = JoystickInputTypes.Digital;
            JoystickDisplayText[(int)JoystickIDs.Dpad_Down] = "Button Dpad Down";
            JoystickType[(int)JoystickIDs.Dpad_Down] = JoystickInputTypes.Digital;
            JoystickDisplayText[(int)JoystickIDs.Dpad_Left] = "Button Dpad Left";
            JoystickType[(int)JoystickIDs.Dpad_Left] = JoystickInputTypes.Digital;
            JoystickDisplayText[(int)JoystickIDs.Dpad_Right] = "Button Dpad Right";
            JoystickType[(int)JoystickIDs.Dpad_Right] = JoystickInputTypes.Digital;


            // allow list of valid keys
            BuildAllowedKeys();
			
            // input timer (joystick)
            this.joystickInputTimer = new System.Windows.Forms.Timer();
            // 50 ms gives about 20 polls a second. The timer starts only at the end of Main_Load,
            // after the controller has been opened.
            this.joystickInputTimer.Interval = 50;
            this.joystickInputTimer.Tick += new System.EventHandler(this.JoystickInputTimer_Tick);


            // acceleration and recommended speed check
            PerformanceCheck();

            // Clears the dirty flag that the language selection event above set, so the apply
            // button starts disabled.
            SetDirty(false);
        }

        // **********************************
        // Event Functions
        // **********************************

        private void Main_Load(object sender, System.EventArgs e)
        {
            // Keyboard is the starting list type. Further down, Main_Load switches to the joystick
            // list only when a controller opened and the config asks for it.
            ControlTypeList.SelectedIndex = 0;
            // The window is shown before the config and device work below, which can show message
            // boxes.
            Show();

            // open the parameter file and get the current configuration
            LoadAppConfigFile(pb);

            // The saved mode is copied here because adapter selection and the checkbox handlers
            // below run EnumerateDisplayModes or the windowed list, and either can overwrite
            // mDisplayWidth, mDisplayHeight and mRefreshRate.
            int displayWidth = mDisplayWidth;
            int displayHeight = mDisplayHeight;
            int refreshRate = mRefreshRate;

            // enumerate display devices
            EnumerateDisplayAdapters();

            // reset display mode, since the call above would have reset it
            AdapterList.SelectedIndex = mAdapterIndex;
            // Each assignment raises its CheckedChanged handler only when the value changes. Those
            // handlers mark the form dirty and list the modes again.
            graphicsAllRefreshRates.Checked = mShowAllRefreshRates;
            graphicsAllAspectRatios.Checked = mShowAllAspects;
            graphicsFullScreen.Checked = mFullScreen;
            // Called directly because the checkbox starts unchecked, so a saved windowed setting
            // raises no event, yet the windowed size list must still be built.
            graphicsFullScreen_CheckedChanged(this, null);
            // Runs after the list is built. It selects the saved width/height/refresh row, or else
            // the first row at 60 Hz. The label below then shows whichever values won. On a first
            // run (Version 0) nothing is saved yet, and the desktop mode selected above stays.
            if (mVersion > 0)
            {
                SelectDisplayMode(displayWidth, displayHeight, refreshRate);
            }
            // Shows the mode values that won after the selection above.
            labelCurrentGraphicsSettings.Text = mDisplayWidth.ToString() + "x" + mDisplayHeight.ToString() + " @ " + mRefreshRate.ToString() + "Hz";

            // Both radio buttons are set explicitly. Each handler changes the field only while its
            // own button is checked, so the pair ends consistent.
            audioHardwareAccelerated.Checked = mAudioHardwareAcceleration;
            audioSoftwareAudio.Checked = !mAudioHardwareAcceleration;

            // set up joystick device
            CreateJoystickDevice(dinput);
            // The switch to the joystick list holds only if a controller was opened; otherwise
            // ControlTypeList_SelectedIndexChanged forces it back to keyboard.
            if (mUseJoystick)
            {
                ControlTypeList.SelectedIndex = 1;
            }
            // Called directly because the list type may already be selected, and then setting it
            // raises nothing: without a gamepad the controls list would otherwise stay empty.
            ControlTypeList_SelectedIndexChanged(this, null);

            // Every programmatic change above marked the form dirty; this resets the flag so the
            // apply button reflects only user edits.
            SetDirty(false);

            // set up keybord event to know if we should accept key's for assigning
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Main_KeyDown);

            //Start joystick input timer.
            joystickInputTimer.Start();
        }

        /// <summary>
        /// Releases the controller first, then the DirectInput object it was created from.
        /// </summary>
        private void Main_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Stop joystick device
            ReleaseJoystickDevice();

            dinput.Dispose();
        }

        /// <summary>
        /// Last key code Main_KeyDown saw; the timer copies it into LastKeyPressed.
        /// </summary>
        private Keys mKey;
        private void Main_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is set on the form, so this sees keys before the focused control does.
            // Marking the key handled and suppressed stops that control from also acting on it,
            // for example an arrow key moving the list selection.
            mKey = e.KeyCode;
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

	
        // **********************************
        // file management
        // **********************************
        
        private void LoadAppConfigFile( ParameterBlockCollection pb)
        {
            // where to find the file, on most war machines the correct area is here
            string configDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)+"\\LANTAREL Games\\" + gameName + " User Data";
            // Per-user config path under the local application data folder.
            string storageLocation = configDir + "\\config.ini";

            // if the config file doesn't exist, load in the defaults and copy the file to the user's data directory
            if (!File.Exists( storageLocation))
            {
                // With neither a user config nor config_defaults.ini beside the executable, there
                // is nothing to read. A message is shown, exit is requested, and the method
                // returns with every setting still at its default.
                if (!File.Exists(Application.StartupPath + "\\config_defaults.ini"))
                {
                    System.Windows.Forms.MessageBox.Show( mMessageUnableToLoadDefaultConfig, mMessageError, System.Windows.Forms.MessageBoxButtons.OK);
                    Application.Exit();
                    return;
                }
                else
                {
                    // The defaults are read from the install folder, and the same file is then
                    // copied to the user folder so later saves go there.
                    pb.LoadFile( Application.StartupPath + "\\config_defaults.ini");
                }

                if (!Directory.Exists(configDir))
                {
                    Directory.CreateDirectory(configDir);
                }
                // File.Copy without overwrite throws if the target exists; this branch only runs
                // when the user config was missing.
                File.Copy(Application.StartupPath + "\\config_defaults.ini", storageLocation);

                // set the newly copied file to be non-read only
                FileAttributes attributes = System.IO.File.GetAttributes(storageLocation);
                // File.Copy keeps the source's attributes, so a read-only defaults file would give
                // a read-only user config. The flag is cleared so SaveFile can write to it later.
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    attributes &= ~FileAttributes.ReadOnly;
                    File.SetAttributes(storageLocation, attributes);
                }
            }
            else
            {
                pb.LoadFile(storageLocation);
            }

            // grab all the parameters
            mAdapterIndex = pb.ReadParamInt("Display", "AdapterIndex");
            // All later display setup works from these values, through Main_Load and
            // EnumerateDisplayModes.
            mDisplayWidth = pb.ReadParamInt("Display", "DisplayWidth");
            mDisplayHeight = pb.ReadParamInt("Display", "DisplayHeight");
            mRefreshRate = pb.ReadParamInt("Display", "RefreshRate");
            mShowAllAspects = pb.ReadParamBool("Display", "ShowAllAspects");
            mShowAllRefreshRates = pb.ReadParamBool("Display", "ShowAllRefreshRates");
            mFullScreen = pb.ReadParamBool("Display", "FullScreen");
            // Version 0 in the file means no save has happened yet; EnumerateDisplayModes and
            // Main_Load branch on it.
            mVersion = pb.ReadParamInt("Display", "Version");
            mAudioHardwareAcceleration = pb.ReadParamBool("Audio", "HardwareAcceleration");

            // default language
            String initialLanguage = pb.ReadParamString("Language", "DefaultLanguage");
            // Codes other than fr, it, de and es, including a missing entry, fall back to English.
            switch (initialLanguage)
            {
                case "fr":
                    mDefaultLanguage = Language.FR;
                    break;
                case "it":
                    mDefaultLanguage = Language.IT;
                    break;
                case "de":
                    mDefaultLanguage = Language.DE;
                    break;
                case "es":
                    mDefaultLanguage = Language.ES;
                    break;
                default:
                    mDefaultLanguage = Language.EN;
                    break;
            }
            // Reloading the language here replaces the constructor's guess from the culture.
            SetDefaultLanguage(mDefaultLanguage);

            // control data
            mTotalControls = pb.ReadParamInt("Controls", "TotalControls");
            // Read before the loop so DisplayKeyboardMappings and DisplayJoystickMappings can grey
            // the first rows.
            mTotalUnchangeableControls = pb.ReadParamInt("Controls", "TotalUnchangeableControls");
            mUseJoystick = pb.ReadParamBool("Controls", "UseJoystick");

            // Section names are 1-based: index 0 reads Control_1, and index 4 reads Control_5.
            for (int i = 0; i < mTotalControls; i++)
            {
                String section = "Control_" + (i + 1).ToString();

                mDescription[i] = pb.ReadParamString(section, "DescriptionText");
                mJoystickID[i] = pb.ReadParamInt(section, "Joystick");
                mKeyboardID[i] = (Keys)pb.ReadParamInt(section, "Keyboard");
                mCommandID[i] = pb.ReadParamInt(section, "CommandId");
                String commandTypeString = pb.ReadParamString(section, "CommandType");
                String hideString = pb.ReadParamString(section, "Hide");

                // Only the exact text Digital gives Digital; any other value, or none, is treated
                // as Analog.
                if (commandTypeString == "Digital")
                {
                    mCommandType[i] = JoystickInputTypes.Digital;
                }
                else
                {
                    mCommandType[i] = JoystickInputTypes.Analog;
                }
                // Hide must be exactly True to hide the control; anything else shows it.
                if (hideString == "True")
                {
                    mHidden[i] = true;
                }
                else
                {
                    mHidden[i] = false;
                }
            }
        }

        /// <summary>
        /// Writes every tracked setting into pb under the same section and key names
        /// LoadAppConfigFile reads, then saves to the user config path. Booleans are written with
        /// bool.ToString, which gives True or False.
        /// </summary>
        private void SaveAppConfigFile(ParameterBlockCollection pb)
        {
            // where to find the file, on most war machines the correct area is here
            string storageLocation = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)+"\\LANTAREL Games\\" + gameName + " User Data\\config.ini";

            // first tell the parameter block where to put the file
            pb.SetFilename(storageLocation, true);

            // grab all the paramemters
            pb.WriteParam("Display", "AdapterIndex", mAdapterIndex.ToString());
            pb.WriteParam("Display", "DisplayWidth", mDisplayWidth.ToString());
            pb.WriteParam("Display", "DisplayHeight", mDisplayHeight.ToString());
            pb.WriteParam("Display", "RefreshRate", mRefreshRate.ToString());
            // Refreshes the current settings label to the values being saved.
            labelCurrentGraphicsSettings.Text = mDisplayWidth.ToString() + "x" + mDisplayHeight.ToString() + " @ " + mRefreshRate.ToString() + "Hz";
            pb.WriteParam("Display", "ShowAllAspects", mShowAllAspects.ToString());
            pb.WriteParam("Display", "ShowAllRefreshRates", mShowAllRefreshRates.ToString());
            pb.WriteParam("Display", "FullScreen", mFullScreen.ToString());
            // After the first save the config carries Version 1, so later loads restore the saved
            // mode instead of picking the desktop mode.
            mVersion = 1;
            pb.WriteParam("Display", "Version", mVersion.ToString());

            // Stored as 0, 1 or 2 from PerformanceCheck; LoadAppConfigFile does not read it back.
            pb.WriteParam("Performance", "Speed", ((int)mHardwareSpeed).ToString());
            pb.WriteParam("Audio", "HardwareAcceleration", mAudioHardwareAcceleration.ToString());

            // Reverse of the switch in LoadAppConfigFile, so a saved file reloads to the same
            // language.
            switch (mDefaultLanguage)
            {
                case Language.FR:
                    pb.WriteParam("Language", "DefaultLanguage", "fr");
                    break;
                case Language.IT:
                    pb.WriteParam("Language", "DefaultLanguage", "it");
                    break;
                case Language.DE:
                    pb.WriteParam("Language", "DefaultLanguage", "de");
                    break;
                case Language.ES:
                    pb.WriteParam("Language", "DefaultLanguage", "es");
                    break;
                default:
                    pb.WriteParam("Language", "DefaultLanguage", "en");
                    break;
            }

            pb.WriteParam("Controls", "TotalControls", mTotalControls.ToString());
            pb.WriteParam("Controls", "TotalUnchangeableControls", mTotalUnchangeableControls.ToString());
            pb.WriteParam("Controls", "UseJoystick", mUseJoystick.ToString());
            // Only the first mTotalControls slots are written, as Control_1 onward.
            for (int i = 0; i < mTotalControls; i++)
            {
                String section = "Control_" + (i + 1).ToString();

                pb.WriteParam(section, "DescriptionText", mDescription[i].ToString());
                pb.WriteParam(section, "Joystick", mJoystickID[i].ToString());
                pb.WriteParam(section, "Keyboard", ((int)mKeyboardID[i]).ToString());
                pb.WriteParam(section, "CommandId", mCommandID[i].ToString());
                if( mCommandType[i] == JoystickInputTypes.Digital)
                {
                    pb.WriteParam(section, "CommandType", "Digital");
                }
                else
                {
                    pb.WriteParam(section, "CommandType", "Analog");
                }
                // The Hide key is written only for hidden controls.
                if (mHidden[i])
                {
                    pb.WriteParam(section, "Hide", "True");
                }
            }

            // tell it to save the file
            pb.SaveFile(false);
        }

        // **********************************
        // Display Settings
        // **********************************
        
        private void EnumerateDisplayAdapters()
        {
            // Adds one entry per Direct3D adapter, in adapter order, so an AdapterList index
            // equals the Direct3D adapter index that EnumerateDisplayModes uses and that is saved
            // as AdapterIndex. Items are appended; the list is not cleared first.
            SDD3D9.Direct3D d3d = new SDD3D9.Direct3D();
            foreach (SDD3D9.AdapterInformation currentAdapter in d3d.Adapters)
            {
                SDD3D9.AdapterDetails currentDetails = currentAdapter.Details;
                AdapterList.Items.Add(currentDetails.Description);
            }
            d3d.Dispose();
        }

        /// <summary>
        /// Rebuilds the full-screen mode list for the selected adapter and picks a row. Filters run
        /// in this order: 60 Hz unless all rates are shown, the desktop's aspect ratio unless all
        /// ratios are shown, and at least 640x480. A width and height already listed are skipped,
        /// so only the first refresh rate met for each size appears.
        /// </summary>
        private void EnumerateDisplayModes()
        {
            // This also runs while the adapter list is being set up, before any adapter is
            // selected.
            if (AdapterList.SelectedIndex < 0)
            {
                return;
            }

            // In windowed mode the list holds the fixed sizes from
            // graphicsFullScreen_CheckedChanged and is left alone.
            if (mFullScreen == false)
            {
                return;
            }

            // figure out the display mode to select by default
            int itemIndexToEnsureVisible = -1;

            // get the DX object and enumerate display modes
            SDD3D9.Direct3D d3d = new SDD3D9.Direct3D();

            // Only modes in the 32-bit X8R8G8B8 format are listed. The adapter's current desktop
            // mode supplies both the aspect ratio filter and the row to prefer.
            SDD3D9.DisplayModeCollection dmc = d3d.Adapters[AdapterList.SelectedIndex].GetDisplayModes(SDD3D9.Format.X8R8G8B8);
            SDD3D9.DisplayMode CurrentDisplayMode = d3d.Adapters[AdapterList.SelectedIndex].CurrentDisplayMode;

            // While this is true, DisplayModeView_SelectedIndexChanged ignores selections made
            // below. Every exit path of this method must set it back to false and dispose d3d.
            DontUpdateSelectedItem = true;

            // Clear the list
            DisplayModeView.Items.Clear();

            // Loop through all enumerated display modes and add items for each to the list box
            int itemIndex = 0;
            foreach (SDD3D9.DisplayMode dm in dmc)
            {
                // only care about 60 Hz refresh rates unless all are requested
                if (!graphicsAllRefreshRates.Checked)
                {
                    if (dm.RefreshRate != 60)
                    {
                        continue;
                    }
                }

                if (!graphicsAllAspectRatios.Checked)
                {
                    if (dm.AspectRatio != CurrentDisplayMode.AspectRatio)
                    {
                        continue;
                    }
                }

                // For example, 800x600 passes, while 640x400 is dropped for its height.
                if (dm.Height < 480 || dm.Width < 640)
                {
                    continue;
                }

                // add to the list if not already there
                bool found = false;
                foreach (ListViewItem item in DisplayModeView.Items)
                {
                    if (item.SubItems.Count >= 3)
                    {
                        // For example, with all rates shown, 1920x1080 at 60 Hz and then at 144 Hz
                        // give a single row, whichever the adapter listed first.
                        if ((dm.Width.ToString() == item.SubItems[0].Text) && (dm.Height.ToString() == item.SubItems[1].Text))
                        {
                            found = true;
                            break;
                        }
                    }
                }
                if (found)
                {
                    continue;
                }

                // Columns hold width, height and refresh rate as text; every later reader parses
                // them back from these subitems.
                ListViewItem modeListItem = DisplayModeView.Items.Add(dm.Width.ToString());
                modeListItem.SubItems.Add(dm.Height.ToString());
                modeListItem.SubItems.Add(dm.RefreshRate.ToString());

                // Remembers the row with the desktop's width and height. itemIndex counts only the
                // rows added, so it equals that row's ListView index.
                if (dm.Height == CurrentDisplayMode.Height)
                {
                    if (dm.Width == CurrentDisplayMode.Width)
                    {
                        itemIndexToEnsureVisible = itemIndex;
                    }
                }
                itemIndex++;
            }

            // select correct item
            DisplayModeView.SelectedItems.Clear();
            // mFullScreen is true here, since the method returns earlier otherwise, so only the
            // item count decides.
            if ((DisplayModeView.Items.Count > 0) && (mFullScreen == true))
            {
                // First run: the desktop-sized row is selected, and its width and height are
                // taken; the refresh rate field is left as it was.
                if ((itemIndexToEnsureVisible >= 0) && (mVersion == 0))
                {
                    ListViewItem newItem = DisplayModeView.Items[itemIndexToEnsureVisible];
                    newItem.Selected = true;
                    newItem.Focused = true;
                    DisplayModeView.Focus();

                    // take the display size from the selected item
                    mDisplayWidth = System.Convert.ToInt32(newItem.SubItems[0].Text);
                    mDisplayHeight = System.Convert.ToInt32(newItem.SubItems[1].Text);
                }
                else if (mVersion > 0)
                {
                    // find the width/height/refreshrate item
                    for (int i = 0; i < DisplayModeView.Items.Count; i++)
                    {
                        // Saved settings: look for the row that matches width, height and refresh
                        // rate exactly.
                        int width = int.Parse(DisplayModeView.Items[i].Text);
                        int height = int.Parse(DisplayModeView.Items[i].SubItems[1].Text);
                        int refreshRate = int.Parse(DisplayModeView.Items[i].SubItems[2].Text);

                        if ((mDisplayWidth == width) && (mDisplayHeight == height) && (mRefreshRate == refreshRate))
                        {
                            DisplayModeView.EnsureVisible(i);
                            ListViewItem newItem = DisplayModeView.Items[i];
                            newItem.Selected = true;
                            newItem.Focused = true;
                            DisplayModeView.Focus();

                            // Each early return disposes d3d and clears DontUpdateSelectedItem
                            // itself.
                            d3d.Dispose();
                            DontUpdateSelectedItem = false;
                            return;
                        }
                    }

                    // if we couldn't find the resolution and refresh rate
                    // we want, see if we can find a matching resolution
                    // (we might not be able to support the refresh rate)
                    if (itemIndexToEnsureVisible != -1)
                    {
                        // Fallback to the desktop-sized row; only its width and height are taken.
                        DisplayModeView.EnsureVisible(itemIndexToEnsureVisible);
                        ListViewItem newItem = DisplayModeView.Items[itemIndexToEnsureVisible];
                        newItem.Selected = true;
                        newItem.Focused = true;
                        DisplayModeView.Focus();

                        // take the display size from the selected item
                        mDisplayWidth = System.Convert.ToInt32(newItem.SubItems[0].Text);
                        mDisplayHeight = System.Convert.ToInt32(newItem.SubItems[1].Text);
						
                        DisplayModeView.Focus();

                        d3d.Dispose();
                        DontUpdateSelectedItem = false;
                        return;
                    }
                    else
                    {
                        // if there wasn't a resolution match
                        // select the first item
                        ListViewItem newItem = DisplayModeView.Items[0];

                        // No desktop-sized row either, for example when the aspect filter hid it,
                        // so the first row is chosen.
                        newItem.Selected = true;
                        newItem.Focused = true;
                        mDisplayWidth = System.Convert.ToInt32(newItem.SubItems[0].Text);
                        mDisplayHeight = System.Convert.ToInt32(newItem.SubItems[1].Text);
						
                        DisplayModeView.Focus();
                    }
                }
                // Reached after the first-run selection or the first-row fallback. An exact match
                // or a desktop-size match returned earlier without marking the form dirty.
                SetDirty(true);

            }
            else
            {
                // Empty list: there is nothing to select.
                d3d.Dispose();

                DontUpdateSelectedItem = false;
                return;
            }
            d3d.Dispose();
            DontUpdateSelectedItem = false;
        }

        /// <summary>
        /// Copies a user's row choice into the three mode fields, all parsed from the row's text.
        /// </summary>
        private void DisplayModeView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Deselecting, including the clear before each new selection, raises this with nothing
            // selected.
            if (DisplayModeView.SelectedItems.Count == 0)
            {
                return;
            }

            // ignore selection changes made by the program itself
            if (DontUpdateSelectedItem)
            {
                return;
            }

            ListView.SelectedListViewItemCollection selectedItems = DisplayModeView.SelectedItems;
            ListViewItem selectedItem = selectedItems[0];
            mDisplayWidth = int.Parse(selectedItem.SubItems[0].Text);
            mDisplayHeight = int.Parse(selectedItem.SubItems[1].Text);
            mRefreshRate = int.Parse(selectedItem.SubItems[2].Text);
            SetDirty(true);
        }

        /// <summary>
        /// In full-screen mode the list is rebuilt at once under the new filter. The current mode
        /// is then chosen again by the rules of EnumerateDisplayModes, if it is still listed.
        /// </summary>
        private void RefreshRate_CheckedChanged(object sender, System.EventArgs e)
        {
            mShowAllRefreshRates = graphicsAllRefreshRates.Checked;
            SetDirty(true);
            if (mFullScreen)
            {
                EnumerateDisplayModes();
            }
            else
            {
                WindowButton_CheckedChanged(this, null);
            }
        }

        /// <summary>
        /// Same pattern as the refresh rate filter, for the aspect ratio check.
        /// </summary>
        private void AspectRatio_CheckedChanged(object sender, System.EventArgs e)
        {
            mShowAllAspects = graphicsAllAspectRatios.Checked;
            SetDirty(true);
            if (mFullScreen)
            {
                EnumerateDisplayModes();
            }
            else
            {
                WindowButton_CheckedChanged(this, null);
            }
        }

        private void FSButton_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void WindowButton_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        // **********************************
        // Audio Settings
        // **********************************

        private void AudioHardware_CheckedChanged(object sender, EventArgs e)
        {
            // A switch raises CheckedChanged on both radio buttons, once for the button turning
            // off. The field changes only in the handler whose button is now checked, so the order
            // of the two events does not matter.
            if (audioHardwareAccelerated.Checked)
            {
                mAudioHardwareAcceleration = true;
            }
            SetDirty(true);
        }

        private void AudioSoftware_CheckedChanged(object sender, EventArgs e)
        {
            if (audioSoftwareAudio.Checked)
            {
                mAudioHardwareAcceleration = false;
            }
            SetDirty(true);
        }

        // **********************************
        // joystick and mouse devices
        // **********************************

        private void CreateJoystickDevice(SDDI.DirectInput dinput)
        {
            // Find a Joystick Guid
            foreach (SlimDX.DirectInput.DeviceInstance instance in dinput.GetDevices(SlimDX.DirectInput.DeviceClass.GameController, SlimDX.DirectInput.DeviceEnumerationFlags.AttachedOnly))
            {
                // If we find one, stop
                try
                {
                    // Controllers are tried in enumeration order. The first that opens and accepts
                    // the cooperative level is kept, and the loop ends.
                    JoyStick = new SDDI.Joystick(dinput, instance.InstanceGuid);
                    // Exclusive, foreground access is tied to this form's window, so the device
                    // delivers input only while the form is in front.
                    JoyStick.SetCooperativeLevel(this, SDDI.CooperativeLevel.Exclusive | SDDI.CooperativeLevel.Foreground);

                    // The mapping list is redrawn for the current type, and the form is marked
                    // dirty. This also runs when a controller is plugged in later, since
                    // ReadJoystick calls this method on every tick while none is open.
                    if (ControlTypeList.SelectedIndex == 0)
                    {
                        DisplayKeyboardMappings();
                    }
                    else
                    {
                        DisplayJoystickMappings();
                    }
                    SetDirty(true);

                    break;
                }
                catch (SlimDX.DirectInput.DirectInputException)
                {
                    // A controller that opened but refused the cooperative level is not kept.
                    if (JoyStick != null)
                    {
                        JoyStick.Dispose();
                        JoyStick = null;
                    }
                }
            }

            // If we didn't find a Gamepad
            if (JoyStick == null)
            {
                // With no controller, the list is forced to keyboard and the type selector is
                // disabled.
                ControlTypeList.SelectedIndex = 0;
                ControlTypeList.Enabled = false;
            }
            else
            {
                ControlTypeList.Enabled = true;
                // Enumerate the joystick objects and scale axes to -1000 to +1000.
                foreach (SlimDX.DirectInput.DeviceObjectInstance deviceObject in JoyStick.GetObjects())
                {
                    // Each axis gets the range -1000 to 1000. The thresholds in
                    // JoystickInputTimer_Tick, 256 for the sticks and 750 for the trigger axis,
                    // are measured against this range.
                    if ((deviceObject.ObjectType & SlimDX.DirectInput.ObjectDeviceType.Axis) != 0)
                        JoyStick.GetObjectPropertiesById((int)deviceObject.ObjectType).SetRange(-1000, 1000);
                    UpdateControl(deviceObject);
                }

                // Acquire the joystick
                JoyStick.Acquire();
            }
        }

        /// <summary>
        /// Drops the controller and returns the form to keyboard-only mapping. JoyStick is null
        /// afterwards, so the next ReadJoystick tries to open a controller again.
        /// </summary>
        private void ReleaseJoystickDevice()
        {
            if (JoyStick != null)
            {
                JoyStick.Unacquire();
                JoyStick.Dispose();
            }
            ControlTypeList.SelectedIndex = 0;
            ControlTypeList.Enabled = false;
            JoyStick = null;
        }


        private void UpdateControl(SlimDX.DirectInput.DeviceObjectInstance d)
        {
        }
	
        private void ReadMouse()
        {
        }

        /// <summary>
        /// Refreshes state from the open controller, or tries to open one when none is open. Each
        /// failing step returns early and leaves state as it was.
        /// </summary>
        private void ReadJoystick()
        {
            if (JoyStick != null)
            {
                try
                {
                    // Acquire runs on every read, because with foreground access the device is
                    // unacquired whenever the form loses focus; a failed Acquire skips the read.
                    if (JoyStick.Acquire().IsFailure)
                    {
                        return;
                    }

                    if (JoyStick.Poll().IsFailure)
                    {
                        return;
                    }

                    state = JoyStick.GetCurrentState();
                    // SlimDX.Result.Last holds the result of the most recent SlimDX call, here
                    // GetCurrentState.
                    if (SlimDX.Result.Last.IsFailure)
                    {
                        return;
                    }
                }
                catch (Exception)
                {
                    // The input device has been lost.  It needs to be reacquired.
                    ReleaseJoystickDevice();
                }
            }
            else
            {
                // Try and create the joystick since it is null
                CreateJoystickDevice(dinput);
            }

                
        }

	
        /// <summary>
        /// Get data from input devices
        /// </summary>
        private void ReadImmediateData()
        {

            // Joystick
            ReadJoystick();

            // Mouse
            ReadMouse();
        }
	
        #region Joystick displayer timer

        /// <summary>
        /// Polls input, shows the newest input in the prompt label and enables Assign. Checks run
        /// in a fixed order: buttons, sticks, the trigger axis, then the d-pad. When several are
        /// active in one tick, the last one checked sets LastButtonPressed.
        /// </summary>
        private void JoystickInputTimer_Tick(object sender, EventArgs e)
        {
            // Read the input state
            ReadImmediateData();

            // The controller may have been released during the read. Switching back to keyboard
            // then raises ControlTypeList_SelectedIndexChanged, which redraws the list.
            if (JoyStick == null)
            {
                if (ControlTypeList.SelectedIndex != 0)
                {
                    ControlTypeList.SelectedIndex = 0;
                }
            }

            // Uses the seconds component of the elapsed time; when it exceeds 7, the prompt
            // returns to waiting and Assign is disabled.
            if (System.DateTime.Now.Subtract(LastInputTime).Seconds > 7)
            {
                // 'clear' input information
                labelPressButtonOrMoveAnalogStick.Text = "Waiting for input ...";
                buttonAssignControlMapping.Enabled = false;
            }

            // Index 1 is the joystick list; index 0 takes the keyboard branch at the end.
            if (ControlTypeList.SelectedIndex == 1)
            {
                // are any joystick buttons pressed?
                bool[] joystickButtonInputs = state.GetButtons();

                // The button index is used directly as a JoystickIDs value. Buttons 0 to 12 line
                // up with Button0 to Button12; higher buttons have no JoystickIDs value and are
                // ignored.
                for (int i = 0; (i < joystickButtonInputs.Length) && (i <= (int)JoystickIDs.Button12); i++)
                {
                    // When several buttons are held, the highest index checked sets
                    // LastButtonPressed.
                    if (joystickButtonInputs[i])
                    {
                        LastInputTime = System.DateTime.Now;
                        LastButtonPressed = (JoystickIDs)i;
                        labelPressButtonOrMoveAnalogStick.Text = JoystickDisplayText[(int)LastButtonPressed];
                        buttonAssignControlMapping.Enabled = true;
                    }
                }


                // any analog sticks pushed?
                int inputTriggerValue = 256;

                if (Math.Abs(state.X) > inputTriggerValue)
                {
                    LastInputTime = System.DateTime.Now;
                    LastButtonPressed = JoystickIDs.LeftAnalogStick_X_Axis;
                    labelPressButtonOrMoveAnalogStick.Text = JoystickDisplayText[(int)LastButtonPressed];
                    buttonAssignControlMapping.Enabled = true;
                }
                if (Math.Abs(state.Y) > inputTriggerValue)
                {
                    LastInputTime = System.DateTime.Now;
                    LastButtonPressed = JoystickIDs.LeftAnalogStick_Y_Axis;
                    labelPressButtonOrMoveAnalogStick.Text = JoystickDisplayText[(int)LastButtonPressed];
                    buttonAssignControlMapping.Enabled = true;
                }
                if (Math.Abs(state.RotationX) > inputTriggerValue)
                {
                    LastInputTime = System.DateTime.Now;
                    LastButtonPressed = JoystickIDs.RightAnalogStick_X_Axis;
                    labelPressButtonOrMoveAnalogStick.Text = JoystickDisplayText[(int)LastButtonPressed];
                    buttonAssignControlMapping.Enabled = true;
                }
                if (Math.Abs(state.RotationY) > inputTriggerValue)
                {
                    LastInputTime = System.DateTime.Now;
                    LastButtonPressed = JoystickIDs.RightAnalogStick_Y_Axis;
                    labelPressButtonOrMoveAnalogStick.Text = JoystickDisplayText[(int)LastButtonPressed];
                    buttonAssignControlMapping.Enabled = true;
                }
                // Both triggers are read from the Z axis: above 750 counts as the left trigger,
                // and below -750 as the right.
                if (state.Z > 750)
                {
                    LastInputTime = System.DateTime.Now;
                    LastButtonPressed = JoystickIDs.Left_Trigger;
                    labelPressButtonOrMoveAnalogStick.Text = JoystickDisplayText[(int)LastButtonPressed];
                    buttonAssignControlMapping.Enabled = true;
                }
                if (state.Z < -750)
                {
                    LastInputTime = System.DateTime.Now;
                    LastButtonPressed = JoystickIDs.Right_Trigger;
                    labelPressButtonOrMoveAnalogStick.Text = JoystickDisplayText[(int)LastButtonPressed];
                    buttonAssignControlMapping.Enabled = true;
                }

                // any dpad directions pressed?
                int dpadValue = state.GetPointOfViewControllers()[0];
                // The first point-of-view value is in hundredths of a degree clockwise from up,
                // and -1 when centred. Only the four exact directions match, so a diagonal such as
                // 4500 matches none.
                if (dpadValue != -1)
                {
                    if (dpadValue == 0)			// up
                    {
                        LastInputTime = System.DateTime.Now;
                        LastButtonPressed = JoystickIDs.Dpad_Up;
                        labelPressButtonOrMoveAnalogStick.Text = JoystickDisplayText[(int)LastButtonPressed];
                        buttonAssignControlMapping.Enabled = true;
                    }
                    else if (dpadValue == 18000)	// down
                    {
                        LastInputTime = System.DateTime.Now;
                        LastButtonPressed = JoystickIDs.Dpad_Down;
                        labelPressButtonOrMoveAnalogStick.Text = JoystickDisplayText[(int)LastButtonPressed];
                        buttonAssignControlMapping.Enabled = true;
                    }
                    else if (dpadValue == 27000)	// left
                    {
                        LastInputTime = System.DateTime.Now;
                        LastButtonPressed = JoystickIDs.Dpad_Left;
                        labelPressButtonOrMoveAnalogStick.Text = JoystickDisplayText[(int)LastButtonPressed];
                        buttonAssignControlMapping.Enabled = true;
                    }
                    else if (dpadValue == 9000)	// right
                    {
                        LastInputTime = System.DateTime.Now;
                        LastButtonPressed = JoystickIDs.Dpad_Right;
                        labelPressButtonOrMoveAnalogStick.Text = JoystickDisplayText[(int)LastButtonPressed];
                        buttonAssignControlMapping.Enabled = true;
                    }
                }
            }
            else
            {
                // In keyboard mode each tick takes the latest mKey and refreshes LastInputTime, so
                // the waiting reset above does not happen here. Before any key is pressed, the
                // label shows None.
                LastInputTime = System.DateTime.Now;
                LastKeyPressed = mKey;
                labelPressButtonOrMoveAnalogStick.Text = mKey.ToString();
                buttonAssignControlMapping.Enabled = true;
            }
        }
        #endregion


        // **********************************
        // control mapping
        // **********************************

        private void DisplayJoystickMappings()
        {
            // Rebuilds the list from the arrays: one row per visible control, holding the
            // description, the binding text and the array index as a third subitem. The list has
            // two columns, so the index is not shown; handlers read it back to find the slot.
            ControlView.Items.Clear();
            for (int i = 0; i < mTotalControls; i++)
            {
                if (mHidden[i])
                {
                    continue;
                }
                ListViewItem _item = ControlView.Items.Add(mDescription[i]);

                // assigned?
                String Assignment;
                // A value that is negative or past mJoystickID's upper bound shows as unassigned;
                // any other value indexes JoystickDisplayText.
                if ((mJoystickID[i] == -1) || (mJoystickID[i] < 0) || (mJoystickID[i] > mJoystickID.GetUpperBound(0)))
                {
                    Assignment = mMessageUnassigned;
                }
                else
                {
                    Assignment = JoystickDisplayText[mJoystickID[i]];
                }


                _item.SubItems.Add(Assignment);
                _item.SubItems.Add(i.ToString());

                // The row for index 0, when visible, starts selected.
                if (i == 0)
                {
                    _item.Selected = true;
                    _item.Focused = true;
                }

                // Grey rows mark the controls that ControlView_SelectedIndexChanged will not let
                // the user keep selected.
                if (i < mTotalUnchangeableControls)
                {
                    _item.ForeColor = Color.Gray;
                }
            }
        }

        private void DisplayKeyboardMappings()
        {
            // Same layout as the joystick list; Keys.ToString gives the binding text, for example
            // Space or NumPad6.
            ControlView.Items.Clear();
            for (int i = 0; i < mTotalControls; i++)
            {
                if (mHidden[i])
                {
                    continue;
                }
                ListViewItem _item = ControlView.Items.Add(mDescription[i]);

                // assigned?
                String Assignment;
                if (mKeyboardID[i] == UnassignedKey)
                {
                    Assignment = mMessageUnassigned;
                }
                else
                {
                    Assignment = mKeyboardID[i].ToString();
                }

                _item.SubItems.Add(Assignment);
                _item.SubItems.Add(i.ToString());

                if (i == 0)
                {
                    _item.Selected = true;
                    _item.Focused = true;
                }
                if (i < mTotalUnchangeableControls)
                {
                    _item.ForeColor = Color.Gray;
                }
            }

        }

        /// <summary>
        /// Chooses which binding list to draw. Without a controller the index is forced to 0. That
        /// assignment re-enters this handler, which draws the keyboard list, and the outer call
        /// then draws it again.
        /// </summary>
        private void ControlTypeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (JoyStick == null)
            {
                if (ControlTypeList.SelectedIndex != 0)
                {
                    ControlTypeList.SelectedIndex = 0;
                }
            }

            if (ControlTypeList.SelectedIndex == 0)
            {
                DisplayKeyboardMappings();
            }
            else
            {
                DisplayJoystickMappings();
            }
        }

        /// <summary>
        /// Binds the last captured input to the selected control, for the list type on screen. The
        /// control's array index comes from the row's third subitem, not from its position.
        /// </summary>
        private void AssignMapping_Click(object sender, EventArgs e)
        {
            if (ControlView.SelectedItems.Count == 0)
            {
                return;
            }

            ListView.SelectedListViewItemCollection selectedItems = ControlView.SelectedItems;
            ListViewItem currentItemToChange = selectedItems[0];

            int itemIndex = System.Convert.ToInt32(currentItemToChange.SubItems[2].Text);

            if (ControlTypeList.SelectedIndex == 0)     // keyboard mode
            {
                // Keyboard keys count as digital, so analog controls cannot take one.
                if (mCommandType[itemIndex] == JoystickInputTypes.Analog)
                {
                    System.Windows.Forms.MessageBox.Show(mMessageAssignDigitalAnalog, mMessageError, System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }

                // Scans all MAX_CONTROLS slots, not just mTotalControls; unused slots hold
                // UnassignedKey and never match. Keys.None is exempt, so several controls may
                // share None.
                for (int i = 0; i < mKeyboardID.Length; i++)
                {
                    if (i != itemIndex)
                    {
                        if (mKeyboardID[i] == LastKeyPressed)
                        {
                            if (LastKeyPressed != Keys.None)
                            {
                                System.Windows.Forms.MessageBox.Show(mMessageKeyAlreadyAssigned, mMessageError, System.Windows.Forms.MessageBoxButtons.OK);
                                return;
                            }
                        }
                    }
                }

                mKeyboardID[itemIndex] = LastKeyPressed;
                currentItemToChange.SubItems[1].Text = LastKeyPressed.ToString();
                SetDirty(true);
            }
            else	// joystick mode
            {
                // The captured input's type must match the control's. For example, binding
                // LeftAnalogStick_X_Axis, which is Analog, to a Digital control shows the mismatch
                // message.
                if (mCommandType[itemIndex] != JoystickType[(int)LastButtonPressed])
                {
                    System.Windows.Forms.MessageBox.Show(mMessageAssignDigitalAnalog, mMessageError, System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }

                // Rejects an input already bound to another slot. Binding the same input to the
                // same control again passes, because its own index is skipped; unused slots hold
                // -1 and never match.
                for (int i = 0; i < mJoystickID.Length; i++)
                {
                    if (i != itemIndex)
                    {
                        if (mJoystickID[i] == (int)LastButtonPressed)
                        {
                            System.Windows.Forms.MessageBox.Show(mMessageKeyAlreadyAssigned, mMessageError, System.Windows.Forms.MessageBoxButtons.OK);
                            return;
                        }
                    }
                }

                mJoystickID[itemIndex] = (int)LastButtonPressed;
                currentItemToChange.SubItems[1].Text = JoystickDisplayText[(int)LastButtonPressed];
                SetDirty(true);
            }
        }

        /// <summary>
        /// The single place that records whether there are unsaved edits; the apply button is
        /// enabled only while dirty. It reads the button caption from languagePB, so a language
        /// file must be loaded before the first call.
        /// </summary>
        private void SetDirty(bool newDirty)
        {
            dirty = newDirty;
            buttonApplyChanges.Text = languagePB.ReadParamString("Keys", "buttonApplyChanges");
            if (dirty)
            {
                buttonApplyChanges.Enabled = true;
            }
            else
            {
                buttonApplyChanges.Enabled = false;
            }
        }

        /// <summary>
        /// Saves and clears the flag when there are edits; otherwise closes the form.
        /// </summary>
        private void ApplyChanges_Click(object sender, EventArgs e)
        {
            if (dirty)
            {
                SaveAppConfigFile(pb);
                SetDirty(false);
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Saves pending edits first so the game reads them, then starts the game from the startup
        /// folder and closes this window.
        /// </summary>
        private void LaunchGame_Click(object sender, EventArgs e)
        {
            if (dirty == true)
            {
                // Save info in case they didn't press "Apply" before pressing Launch Game
                SaveAppConfigFile(pb);
                SetDirty(false);
            }

            Process currentProcess = new Process();
            // A _debug build beside this executable is preferred; otherwise gameExeName plus .exe
            // is started.
            String gameExeToUse = Application.StartupPath + "\\" + gameExeName + "_debug.exe";
            if (!System.IO.File.Exists( gameExeToUse))
            {
                gameExeToUse = Application.StartupPath + "\\" + gameExeName + ".exe";
            }
            currentProcess.StartInfo.FileName = gameExeToUse;
            // The game starts with the install folder as its working directory.
            currentProcess.StartInfo.WorkingDirectory = Application.StartupPath;
            try
            {
                // Close runs only if Start succeeded. Any failure, such as a missing executable,
                // shows the localised message and leaves the form open.
                currentProcess.Start();
                Close();
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(mMessageUnableToLoadGame, mMessageError, System.Windows.Forms.MessageBoxButtons.OK);
            }
        }

        // **********************************
        // lists of keys
        // **********************************

        private void BuildAllowedKeys()
        {
            // Adds each Keys value from LButton (1) through 236, as consecutive codes, including
            // codes with no named member.
            for (Keys x = Keys.LButton; (int)x < 237; x += 1)
            {
                allowedkeys.Add(x);
            }
        }

        // **********************************
        // performance check
        // **********************************

        private void PerformanceCheck()
        {
            // Rates the machine for the Performance Speed setting, using the default adapter's
            // capabilities and the processor clock.
            SDD3D9.Direct3D d3d = new SDD3D9.Direct3D();

            try
            {
                // check for hardware transform and lighting
                SDD3D9.Capabilities dxCaps = d3d.GetDeviceCaps(d3d.Adapters.DefaultAdapter.Adapter, SDD3D9.DeviceType.Hardware);
                // Hardware transform and lighting on the default adapter gives Fast; without it,
                // the processor clock decides.
                if ((dxCaps.DeviceCaps & SD.Direct3D9.DeviceCaps.HWTransformAndLight) != 0)
                {
                    mHardwareSpeed = HardwareSpeed.Fast;
                }
                else
                {
                    RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;
                    rk = rk.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0");
                    // Processor 0's clock in MHz from the registry. For example, 2400 gives Normal
                    // and 1800 gives Slow.
                    int speedOfProcessor = (int)rk.GetValue("~MHz");
                    if (speedOfProcessor > 2000)
                    {
                        mHardwareSpeed = HardwareSpeed.Normal;
                    }
                    else
                    {
                        mHardwareSpeed = HardwareSpeed.Slow;
                    }
                }
            }
            catch
            {
                // Any failure, including a missing registry key or a value that is not an int,
                // gives Slow.
                mHardwareSpeed = HardwareSpeed.Slow;
            }
            d3d.Dispose();
        }

        /// <summary>
        /// Stores the chosen adapter and rebuilds its full-screen modes. Main_Load also triggers
        /// this when it restores the saved index, which must be below the number of adapters
        /// listed.
        /// </summary>
        private void AdapterList_SelectedIndexChanged(object sender, EventArgs e)
        {
            mAdapterIndex = AdapterList.SelectedIndex;
            EnumerateDisplayModes();
            SetDirty(true);
        }

        // **********************************
        // language handling
        // **********************************

        private void LoadLanguageConfigFile(Language newLanguage)
        {

            // Built from mDefaultLanguageFileNameString, which SetDefaultLanguage sets just
            // before; for example, spanish gives Config\spanish.ini under the startup folder.
            String cfg = Application.StartupPath + "\\Config\\" + mDefaultLanguageFileNameString + ".ini";

            // if the language file doesn't exist, report it and exit
            if (!File.Exists(cfg))
            {
                // Missing file: a message is shown and exit is requested, and languagePB keeps
                // whatever it held before.
                System.Windows.Forms.MessageBox.Show(mMessageUnableToLoadDefaultConfig, mMessageError, System.Windows.Forms.MessageBoxButtons.OK);
                Application.Exit();
            }
            else
            {
                languagePB.LoadFile(cfg);
            }
        }

        /// <summary>
        /// The list index maps to Language in the order EN, FR, IT, DE, ES. SetDefaultLanguage sets
        /// the same index again, which raises no further event because it is unchanged.
        /// </summary>
        private void LanguageList_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (LanguageList.SelectedIndex)
            {
                case 0:
                    SetDefaultLanguage(Language.EN);
                    break;
                case 1:
                    SetDefaultLanguage(Language.FR);
                    break;
                case 2:
                    SetDefaultLanguage(Language.IT);
                    break;
                case 3:
                    SetDefaultLanguage(Language.DE);
                    break;
                case 4:
                    SetDefaultLanguage(Language.ES);
                    break;
            }
            SetDirty(true);
        }

        /// <summary>
        /// Records the language, its file name and its list index, loads the file, then relabels
        /// every control and message. It finally redraws the mapping list so unassigned rows use
        /// the new text. Setting LanguageList.SelectedIndex to a new value raises
        /// LanguageList_SelectedIndexChanged, which calls this method again and marks the form
        /// dirty.
        /// </summary>
        private void SetDefaultLanguage(Language newDefaultLanguage)
        {
            switch (newDefaultLanguage)
            {
                case Language.EN:
                    mDefaultLanguage = Language.EN;
                    mDefaultLanguageFileNameString = "english";
                    LanguageList.SelectedIndex = 0;
                    break;
                case Language.FR:
                    mDefaultLanguage = Language.FR;
                    mDefaultLanguageFileNameString = "french";
                    LanguageList.SelectedIndex = 1;
                    break;
                case Language.IT:
                    mDefaultLanguage = Language.IT;
                    mDefaultLanguageFileNameString = "italian";
                    LanguageList.SelectedIndex = 2;
                    break;
                case Language.DE:
                    mDefaultLanguage = Language.DE;
                    mDefaultLanguageFileNameString = "german";
                    LanguageList.SelectedIndex = 3;
                    break;
                case Language.ES:
                    mDefaultLanguage = Language.ES;
                    mDefaultLanguageFileNameString = "spanish";
                    LanguageList.SelectedIndex = 4;
                    break;
            }

            LoadLanguageConfigFile(mDefaultLanguage);

            // update the UI with the current language values
            Text = languagePB.ReadParamString("Keys", "Main");
            // The apply button shows the buttonApplyChanges text while edits are pending, and the
            // buttonClose text otherwise.
            if (dirty)
            {
                buttonApplyChanges.Text = languagePB.ReadParamString("Keys", "buttonApplyChanges");
            }
            else
            {
                buttonApplyChanges.Text = languagePB.ReadParamString("Keys", "buttonClose");
            }
            buttonLaunchGame.Text = languagePB.ReadParamString("Keys", "buttonLaunchGame");

            pageGraphics.Text = languagePB.ReadParamString("Keys", "pageGraphics");
            labelCurrentGraphicsSettingsHeader.Text = languagePB.ReadParamString("Keys", "labelCurrentGraphicsSettingsHeader");
            graphicsWidth.Text = languagePB.ReadParamString("Keys", "graphicsWidth");
            graphicsHeight.Text = languagePB.ReadParamString("Keys", "graphicsHeight");
            graphicsRefreshRate.Text = languagePB.ReadParamString("Keys", "graphicsRefreshRate");
            graphicsAllRefreshRates.Text = languagePB.ReadParamString("Keys", "graphicsAllRefreshRates");
            graphicsAllAspectRatios.Text = languagePB.ReadParamString("Keys", "graphicsAllAspectRatios");
            graphicsFullScreen.Text = languagePB.ReadParamString("Keys", "graphicsFullScreen");
            graphicsWindowedOLD.Text = languagePB.ReadParamString("Keys", "graphicsWindowed");
            graphicsFullScreenOLD.Text = languagePB.ReadParamString("Keys", "graphicsFullScreen");

            pageAudio.Text = languagePB.ReadParamString("Keys", "pageAudio");
            audioHardwareAccelerated.Text = languagePB.ReadParamString("Keys", "audioHardwareAccelerated");
            audioSoftwareAudio.Text = languagePB.ReadParamString("Keys", "audioSoftwareAudio");

            pageControls.Text = languagePB.ReadParamString("Keys", "pageControls");
            controlsControl.Text = languagePB.ReadParamString("Keys", "controlsControl");
            controlsButtonMapping.Text = languagePB.ReadParamString("Keys", "controlsButtonMapping");
            // Resets the prompt to its idle text in the new language.
            labelPressButtonOrMoveAnalogStick.Text = languagePB.ReadParamString("Keys", "labelPressButtonOrMoveAnalogStick");
            buttonAssignControlMapping.Text = languagePB.ReadParamString("Keys", "buttonAssignControlMapping");
            buttonUnmapControl.Text = languagePB.ReadParamString("Keys", "controlsUnmap");
            buttonResetToDefault.Text = languagePB.ReadParamString("Keys", "controlsReset");
            splitButtonApplyPreset.Text = languagePB.ReadParamString("Keys", "presetApply");
            menuItemPresetWASD.Text = languagePB.ReadParamString("Keys", "presetWASD");
            menuItemPresetArrow.Text = languagePB.ReadParamString("Keys", "presetArrow");
            menuItemPresetXboxLeft.Text = languagePB.ReadParamString("Keys", "presetXboxLeft");
            menuItemPresetXboxRight.Text = languagePB.ReadParamString("Keys", "presetXboxRight");
            menuItemPresetJoystick.Text = languagePB.ReadParamString("Keys", "presetJoystick");

            // resize for fit
            toolStripApplyPreset.Size = new Size(splitButtonApplyPreset.Size.Width+4, toolStripApplyPreset.Size.Height);
            // Translated preset text changes the split button's width, so the strip is sized to it
            // plus 4 px. The type selector shrinks to fill the rest of the list's width, less a 3
            // px gap, and the strip follows at x = 6 + width + 3. For example, a 400 px list and a
            // 100 px strip give a 297 px selector, with the strip at x = 306.
            ControlTypeList.Size = new Size(ControlView.Size.Width - toolStripApplyPreset.Size.Width - 3, ControlTypeList.Height);
            toolStripApplyPreset.Location = new Point(6 + ControlTypeList.Size.Width + 3, toolStripApplyPreset.Location.Y);

            pageLanguage.Text = languagePB.ReadParamString("Keys", "pageLanguage");
            labelLanguage.Text = languagePB.ReadParamString("Keys", "labelLanguage");

            mMessageUnableToLoadDefaultConfig = languagePB.ReadParamString("Keys", "messageUnableToLoadDefaultConfig");
            mMessageError = languagePB.ReadParamString("Keys", "messageError");
            mMessageAssignDigitalAnalog = languagePB.ReadParamString("Keys", "messageAssignDigitalAnalog");
            mMessageUnableToLoadGame = languagePB.ReadParamString("Keys", "messageUnableToLoadGame");
            mMessageKeyAlreadyAssigned = languagePB.ReadParamString("Keys", "messageKeyAlreadyAssigned");
            mMessageUnassigned = languagePB.ReadParamString("Keys", "messageUnassigned");

            // Redraws the mapping list so unassigned rows use the new mMessageUnassigned.
            ControlTypeList_SelectedIndexChanged(this, null);
        }

        /// <summary>
        /// Switches the mode list between the adapter's full-screen modes and a fixed set of
        /// windowed sizes.
        /// </summary>
        private void graphicsFullScreen_CheckedChanged(object sender, EventArgs e)
        {
            if (graphicsFullScreen.Checked)
            {
                mFullScreen = true;
                // The aspect ratio filter applies only to full-screen lists, so it is hidden in
                // windowed mode.
                graphicsAllAspectRatios.Enabled = true;
                graphicsAllAspectRatios.Visible = true;
                EnumerateDisplayModes();
                SetDirty(true);
            }
            else
            {
                // Suppresses DisplayModeView_SelectedIndexChanged while the rows are replaced;
                // each added row selects itself and sets the mode fields directly.
                DontUpdateSelectedItem = true;

                // enable the ability to set windowed display mode
                DisplayModeView.Items.Clear();
                DisplayModeView.SelectedItems.Clear();
                mFullScreen = false;
                graphicsAllAspectRatios.Enabled = false;
                graphicsAllAspectRatios.Visible = false;

                // 854x480 is always offered; larger 16:9 sizes are added only if they fit the
                // primary monitor's maximized window. Each added row becomes the selection, so the
                // largest size that fits ends selected. With a 1920x1050 maximized area, 1920x1080
                // fails on height, and 1600x900 is chosen.
                AddAndSelectWindowedDisplayMode(854, 480);
                if( CanSupportWindowedSize( 960, 540))
                {
                    AddAndSelectWindowedDisplayMode(960, 540);
                }
                if (CanSupportWindowedSize(1024, 576))
                {
                    AddAndSelectWindowedDisplayMode(1024, 576);
                }
                if (CanSupportWindowedSize(1280, 720))
                {
                    AddAndSelectWindowedDisplayMode(1280, 720);
                }
                if (CanSupportWindowedSize(1366, 768))
                {
                    AddAndSelectWindowedDisplayMode(1366, 768);
                }
                if (CanSupportWindowedSize(1600, 900))
                {
                    AddAndSelectWindowedDisplayMode(1600, 900);
                }
                if (CanSupportWindowedSize(1920, 1080))
                {
                    AddAndSelectWindowedDisplayMode(1920, 1080);
                }
                if (CanSupportWindowedSize(2048, 1152))
                {
                    AddAndSelectWindowedDisplayMode(2048, 1152);
                }
                if (CanSupportWindowedSize(2560, 1440))
                {
                    AddAndSelectWindowedDisplayMode(2560, 1440);
                }
                if (CanSupportWindowedSize(3840, 2160))
                {
                    AddAndSelectWindowedDisplayMode(3840, 2160);
                }

                SetDirty(true);
                DontUpdateSelectedItem = false;
            }
        }

        /// <summary>
        /// Appends a row at 60 Hz and makes it the current mode. MultiSelect is off, so the
        /// previous row is deselected.
        /// </summary>
        private void AddAndSelectWindowedDisplayMode(int width, int height)
        {
            ListViewItem modeListItem = DisplayModeView.Items.Add(width.ToString());
            modeListItem.SubItems.Add(height.ToString());
            modeListItem.SubItems.Add("60");
            modeListItem.Selected = true;
            modeListItem.Focused = true;
            DisplayModeView.Focus();
            mDisplayWidth = width;
            mDisplayHeight = height;
            mRefreshRate = 60;
        }

        /// <summary>
        /// True only when both width and height fit within the primary monitor's maximized window
        /// size. For example, 1366x768 fits a 1920x1040 area, while 2048x1152 does not.
        /// </summary>
        private bool CanSupportWindowedSize( int width, int height)
        {
            if (System.Windows.Forms.SystemInformation.PrimaryMonitorMaximizedWindowSize.Width < width)
            {
                return false;
            }

            if (System.Windows.Forms.SystemInformation.PrimaryMonitorMaximizedWindowSize.Height < height)
            {
                return false;
            }

            return true;
        }


        #region reset control mappings
        /// <summary>
        /// Selects the row whose three texts match the given values, and copies those values into
        /// the mode fields. If no row matches, the first row is taken with a refresh rate of 60;
        /// with an empty list, nothing changes.
        /// </summary>
        private void SelectDisplayMode(int displayWidth, int displayHeight, int refreshRate)
        {
            foreach (ListViewItem item in DisplayModeView.Items)
            {
                if ((item.SubItems[0].Text == displayWidth.ToString()) && (item.SubItems[1].Text == displayHeight.ToString()) && (item.SubItems[2].Text == refreshRate.ToString()))
                {
                    item.Selected = true;
                    item.Focused = true;
                    DisplayModeView.Focus();
                    mDisplayWidth = displayWidth;
                    mDisplayHeight = displayHeight;
                    mRefreshRate = refreshRate;
                    return;
                }
            }

            if (DisplayModeView.Items.Count > 0)
            {
                ListViewItem newItem = DisplayModeView.Items[0];
                newItem.Selected = true;
                newItem.Focused = true;
                DisplayModeView.Focus();
                mDisplayWidth = System.Convert.ToInt32(newItem.SubItems[0].Text);
                mDisplayHeight = System.Convert.ToInt32(newItem.SubItems[1].Text);
                mRefreshRate = 60;
            }
        }

        private void buttonResetAllToDefault_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Restores one control's description, both bindings, command id and type from section
        /// Control_&lt;index+1&gt; of config_defaults.ini; mHidden is left as it is. The defaults
        /// file is loaded into pb, the same collection SaveAppConfigFile later points at the user
        /// config and writes to.
        /// </summary>
        private void ResetItemAtIndex(int indexToReset)
        {
            // set up the default control mappings
            String cfg = Application.StartupPath + "\\config_defaults.ini";

            // if the defaults file doesn't exist, report it and exit
            if (!File.Exists(cfg))
            {
                System.Windows.Forms.MessageBox.Show(mMessageUnableToLoadDefaultConfig, mMessageError, System.Windows.Forms.MessageBoxButtons.OK);
                Application.Exit();
            }
            else
            {
                pb.LoadFile(cfg);
            }

            // Index 3 reads section Control_4.
            String section = "Control_" + (indexToReset + 1).ToString();
            mDescription[indexToReset] = pb.ReadParamString(section, "DescriptionText");
            mJoystickID[indexToReset] = pb.ReadParamInt(section, "Joystick");
            mKeyboardID[indexToReset] = (Keys)pb.ReadParamInt(section, "Keyboard");
            String commandTypeString = pb.ReadParamString(section, "CommandType");
            mCommandID[indexToReset] = pb.ReadParamInt(section, "CommandId");

            if (commandTypeString == "Digital")
            {
                mCommandType[indexToReset] = JoystickInputTypes.Digital;
            }
            else
            {
                mCommandType[indexToReset] = JoystickInputTypes.Analog;
            }
        }

        /// <summary>
        /// Resets the selected control's keyboard and joystick bindings together, whichever list is
        /// on screen, then redraws the current list. The redraw selects the row for index 0 again.
        /// </summary>
        private void buttonResetToDefault_Click(object sender, EventArgs e)
        {
            if (ControlView.SelectedItems.Count == 0)
            {
                // nothing to toggle
                return;
            }

            ListView.SelectedListViewItemCollection selectedItems = ControlView.SelectedItems;
            ListViewItem currentItemToChange = selectedItems[0];

            int itemIndex = System.Convert.ToInt32(currentItemToChange.SubItems[2].Text);

            ResetItemAtIndex(itemIndex);

            if (ControlTypeList.SelectedIndex == 0)		// keyboard
            {
                DisplayKeyboardMappings();
            }
            else
            {
                DisplayJoystickMappings();
            }
            SetDirty(true);
        }

        #endregion

        #region control mapping presets

        /// <summary>
        /// Unmap is enabled only while a changeable control is selected.
        /// </summary>
        private void ControlView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection selectedItems = ControlView.SelectedItems;

            if (selectedItems.Count > 0)
            {
                buttonUnmapControl.Enabled = true;
                ListViewItem currentItemToChange = selectedItems[0];
                // Clearing the selection blocks Assign, Unmap and Reset, since all of them return
                // when nothing is selected.
                // The array index from the third subitem, as the lists grey it: hidden controls
                // have no row, so the row position can be smaller.
                if (System.Convert.ToInt32(currentItemToChange.SubItems[2].Text) < mTotalUnchangeableControls)
                {
                    // can't specify unchangeable controls
                    ControlView.SelectedItems.Clear();
                    buttonUnmapControl.Enabled = false;
                }
            }
            else
            {
                buttonUnmapControl.Enabled = false;
            }
        }

        /// <summary>
        /// Clicking the main part of the split button opens the same menu as its arrow, so a preset
        /// is always picked from the list.
        /// </summary>
        private void splitButtonApplyPreset_ButtonClick(object sender, EventArgs e)
        {
            this.splitButtonApplyPreset.ShowDropDown();
        }

        private void splitButtonApplyPreset_DropDownOpening(object sender, EventArgs e)
        {
            // display appropriate choices when we are on the keyboard tab
            if (ControlTypeList.SelectedIndex == 0)
            {
                menuItemPresetArrow.Visible = true;
                menuItemPresetWASD.Visible = true;
                menuItemPresetXboxLeft.Visible = false;
                menuItemPresetXboxRight.Visible = false;
                menuItemPresetJoystick.Visible = false;
            }
            else
            {
                menuItemPresetArrow.Visible = false;
                menuItemPresetWASD.Visible = false;
                menuItemPresetXboxLeft.Visible = true;
                menuItemPresetXboxRight.Visible = true;
                menuItemPresetJoystick.Visible = true;
            }
        }

        /// <summary>
        /// Overwrites the keyboard bindings for indexes 1 to 31 with a fixed layout; index 0 and
        /// indexes above 31 are untouched, and no duplicate check runs. Movement slots 5, 7, 9 and
        /// 10 take W, S, D and A, slots 12 and 13 take the up and down arrows, and slots 22 to 29
        /// take numeric keypad keys.
        /// </summary>
        private void menuItemPresetWASD_Click(object sender, EventArgs e)
        {
            mKeyboardID[1] = Keys.Escape;
            mKeyboardID[2] = Keys.Back;
            mKeyboardID[3] = UnassignedKey;
            mKeyboardID[4] = Keys.C;
            mKeyboardID[5] = Keys.W;
            mKeyboardID[6] = UnassignedKey;
            mKeyboardID[7] = Keys.S;
            mKeyboardID[8] = UnassignedKey;
            mKeyboardID[9] = Keys.D;
            mKeyboardID[10] = Keys.A;
            mKeyboardID[11] = UnassignedKey;
            mKeyboardID[12] = Keys.Up;
            mKeyboardID[13] = Keys.Down;
            mKeyboardID[14] = UnassignedKey;
            mKeyboardID[15] = Keys.Space;
            mKeyboardID[16] = UnassignedKey;
            mKeyboardID[17] = UnassignedKey;
            mKeyboardID[18] = UnassignedKey;
            mKeyboardID[19] = UnassignedKey;
            mKeyboardID[20] = UnassignedKey;
            mKeyboardID[21] = UnassignedKey;
            mKeyboardID[22] = Keys.NumPad6;
            mKeyboardID[23] = Keys.NumPad3;
            mKeyboardID[24] = Keys.NumPad2;
            mKeyboardID[25] = Keys.NumPad1;
            mKeyboardID[26] = Keys.NumPad4;
            mKeyboardID[27] = Keys.NumPad7;
            mKeyboardID[28] = Keys.NumPad8;
            mKeyboardID[29] = Keys.NumPad9;
            mKeyboardID[30] = UnassignedKey;
            mKeyboardID[31] = UnassignedKey;
            // The redraw reads the arrays just set, and the row for index 0 is selected again.
            SetDirty(true);
            DisplayKeyboardMappings();
        }

        /// <summary>
        /// Mirror of the WASD preset: the arrow keys take slots 5, 7, 9 and 10, W and S go to slots
        /// 12 and 13, and slots 22 to 29 use the top-row digits 1 to 8.
        /// </summary>
        private void menuItemPresetArrow_Click(object sender, EventArgs e)
        {
            mKeyboardID[1] = Keys.Escape;
            mKeyboardID[2] = Keys.Back;
            mKeyboardID[3] = UnassignedKey;
            mKeyboardID[4] = Keys.C;
            mKeyboardID[5] = Keys.Up;
            mKeyboardID[6] = UnassignedKey;
            mKeyboardID[7] = Keys.Down;
            mKeyboardID[8] = UnassignedKey;
            mKeyboardID[9] = Keys.Right;
            mKeyboardID[10] = Keys.Left;
            mKeyboardID[11] = UnassignedKey;
            mKeyboardID[12] = Keys.W;
            mKeyboardID[13] = Keys.S;
            mKeyboardID[14] = UnassignedKey;
            mKeyboardID[15] = Keys.Space;
            mKeyboardID[16] = UnassignedKey;
            mKeyboardID[17] = UnassignedKey;
            mKeyboardID[18] = UnassignedKey;
            mKeyboardID[19] = UnassignedKey;
            mKeyboardID[20] = UnassignedKey;
            mKeyboardID[21] = UnassignedKey;
            mKeyboardID[22] = Keys.D1;
            mKeyboardID[23] = Keys.D2;
            mKeyboardID[24] = Keys.D3;
            mKeyboardID[25] = Keys.D4;
            mKeyboardID[26] = Keys.D5;
            mKeyboardID[27] = Keys.D6;
            mKeyboardID[28] = Keys.D7;
            mKeyboardID[29] = Keys.D8;
            mKeyboardID[30] = UnassignedKey;
            mKeyboardID[31] = UnassignedKey;
            SetDirty(true);
            DisplayKeyboardMappings();
        }

        /// <summary>
        /// Sets the joystick bindings for indexes 1 to 31, with the left stick on slots 11, 14, 20
        /// and 21 and the right stick on slots 30 and 31. No type or duplicate check runs.
        /// </summary>
        private void menuItemPresetXboxLeft_Click(object sender, EventArgs e)
        {
            // -1 means unassigned. Index 0 is left unchanged.
            mJoystickID[1] = (int)JoystickIDs.Button7;
            mJoystickID[2] = (int)JoystickIDs.Button6;
            mJoystickID[3] = -1;
            mJoystickID[4] = (int)JoystickIDs.Button5;
            mJoystickID[5] = (int)JoystickIDs.Button0;
            mJoystickID[6] = (int)JoystickIDs.Right_Trigger;
            mJoystickID[7] = (int)JoystickIDs.Button1;
            mJoystickID[8] = (int)JoystickIDs.Left_Trigger;
            mJoystickID[9] = -1;
            mJoystickID[10] = -1;
            mJoystickID[11] = (int)JoystickIDs.LeftAnalogStick_X_Axis;
            mJoystickID[12] = -1;
            mJoystickID[13] = -1;
            mJoystickID[14] = (int)JoystickIDs.LeftAnalogStick_Y_Axis;
            mJoystickID[15] = -1;
            mJoystickID[16] = -1;
            mJoystickID[17] = -1;
            mJoystickID[18] = -1;
            mJoystickID[19] = (int)JoystickIDs.Button3;
            mJoystickID[20] = (int)JoystickIDs.LeftAnalogStick_X_Axis;
            mJoystickID[21] = (int)JoystickIDs.LeftAnalogStick_Y_Axis;
            mJoystickID[22] = -1;
            mJoystickID[23] = -1;
            mJoystickID[24] = -1;
            mJoystickID[25] = -1;
            mJoystickID[26] = -1;
            mJoystickID[27] = -1;
            mJoystickID[28] = -1;
            mJoystickID[29] = -1;
            mJoystickID[30] = (int)JoystickIDs.RightAnalogStick_X_Axis;
            mJoystickID[31] = (int)JoystickIDs.RightAnalogStick_Y_Axis;
            SetDirty(true);
            DisplayJoystickMappings();
        }

        /// <summary>
        /// Same as the left-stick preset with the two sticks swapped, and with slot 19 bound to
        /// Button4 instead of Button3.
        /// </summary>
        private void menuItemPresetXboxRight_Click(object sender, EventArgs e)
        {
            mJoystickID[1] = (int)JoystickIDs.Button7;
            mJoystickID[2] = (int)JoystickIDs.Button6;
            mJoystickID[3] = -1;
            mJoystickID[4] = (int)JoystickIDs.Button5;
            mJoystickID[5] = (int)JoystickIDs.Button0;
            mJoystickID[6] = (int)JoystickIDs.Right_Trigger;
            mJoystickID[7] = (int)JoystickIDs.Button1;
            mJoystickID[8] = (int)JoystickIDs.Left_Trigger;
            mJoystickID[9] = -1;
            mJoystickID[10] = -1;
            mJoystickID[11] = (int)JoystickIDs.RightAnalogStick_X_Axis;
            mJoystickID[12] = -1;
            mJoystickID[13] = -1;
            mJoystickID[14] = (int)JoystickIDs.RightAnalogStick_Y_Axis;
            mJoystickID[15] = -1;
            mJoystickID[16] = -1;
            mJoystickID[17] = -1;
            mJoystickID[18] = -1;
            mJoystickID[19] = (int)JoystickIDs.Button4;
            mJoystickID[20] = (int)JoystickIDs.RightAnalogStick_X_Axis;
            mJoystickID[21] = (int)JoystickIDs.RightAnalogStick_Y_Axis;
            mJoystickID[22] = -1;
            mJoystickID[23] = -1;
            mJoystickID[24] = -1;
            mJoystickID[25] = -1;
            mJoystickID[26] = -1;
            mJoystickID[27] = -1;
            mJoystickID[28] = -1;
            mJoystickID[29] = -1;
            mJoystickID[30] = (int)JoystickIDs.LeftAnalogStick_X_Axis;
            mJoystickID[31] = (int)JoystickIDs.LeftAnalogStick_Y_Axis;
            SetDirty(true);
            DisplayJoystickMappings();
        }

        /// <summary>
        /// The generic joystick preset applies the left-stick layout.
        /// </summary>
        private void menuItemPresetJoystick_Click(object sender, EventArgs e)
        {
            menuItemPresetXboxLeft_Click(sender, e);
        }

        private void buttonUnmapControl_Click(object sender, EventArgs e)
        {
            if (ControlView.SelectedItems.Count == 0)
            {
                return;
            }

            ListView.SelectedListViewItemCollection selectedItems = ControlView.SelectedItems;
            ListViewItem currentItemToChange = selectedItems[0];

            int itemIndex = System.Convert.ToInt32(currentItemToChange.SubItems[2].Text);

            // The reset from defaults restores the description and command type. The binding for
            // the mode on screen is then cleared, and the other mode's binding is kept as it was.
            Keys keyboardID = mKeyboardID[itemIndex];
            int joystickID = mJoystickID[itemIndex];
            ResetItemAtIndex(itemIndex);

            if (ControlTypeList.SelectedIndex == 0)     // keyboard mode
            {
                // UnassignedKey is shown as the localised unassigned text after the redraw.
                mKeyboardID[itemIndex] = UnassignedKey;
                mJoystickID[itemIndex] = joystickID;
                DisplayKeyboardMappings();
            }
            else    // joystick mode
            {
                // -1 is the joystick value for no binding, the same value the constructor fills
                // in.
                mJoystickID[itemIndex] = -1;
                mKeyboardID[itemIndex] = keyboardID;
                DisplayJoystickMappings();
            }
            SetDirty(true);
        }

        #endregion
    }
}
