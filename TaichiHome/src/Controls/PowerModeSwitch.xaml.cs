/*
 * Shows a two-position switch between a notebook mode and a tablet (pad) mode, and keeps the
 * switch, its labels, the warning icon and its enabled state in step with the docking status from
 * ATKHelper and the StaticTools.ACPowerMode flag. Docking, AC/DC and visibility events from the
 * root window lead into UpdatePowerSwitchMode, which does all its UI work through the control's
 * Dispatcher; resolution changes only rescale. User flips come from the inner
 * PowerModeSwitchStatusControl through PowerModeSwitchChangeEvent, are sent to
 * ATKHelper.PowerModeSwitchControl and then shown, or reverted on failure. The static _firstTime
 * flag is shared by every instance and changes how events are handled until the first update has
 * run. Mouse moves and releases on this control are passed to the inner switch so a drag can go on
 * outside the knob.
 */
namespace TaichiHome.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Threading;

    using ATKMethods;

    public partial class PowerModeSwitch : UserControl
    {
        /// <summary>
        /// Picks the mode UpdatePowerSwitchMode shows while undocked with ACPowerMode false;
        /// UBC_AUTO makes it read the current mode from ATKHelper instead.
        /// </summary>
        public enum UpdateBatteryUpModeCommand
        {
            UBC_AUTO = 0,
            UBC_PAD = 1,
            UBC_NB = 2
        }

        /// <summary>
        /// Static, so it is shared by all instances. It stays true until one UpdatePowerSwitchMode
        /// action finishes. While it is true, AC/DC changes are ignored, no cooldown thread starts
        /// and the visibility handler always refreshes.
        /// </summary>
        private static bool _firstTime = true;

        /// <summary>
        /// Written by UpdatePowerSwitchMode on the UI thread and read by StartStatusControlCooldown
        /// on a worker thread after its sleep.
        /// </summary>
        private ATKMethods.DOCKING_STATUS _dockingStatus = ATKMethods.DOCKING_STATUS.DS_UNKNONN;
        private string _applicationDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        public PowerModeSwitch()
        {
            this.InitializeComponent();
            this.UpdateScale();
            this.PowerModeSwitchStatusCTRL.PowerModeSwitchChangeEvent += this.PowerModeSwitchStatusCTRL_PowerModeSwitchChangeEvent;
            // StaticTools.RootWindow must already exist when this control is built, since its
            // events are subscribed here.
            StaticTools.RootWindow.DockingStatusChangeEvent += this.RootWindow_DockingStatusChangeEvent;
            StaticTools.RootWindow.ACDCPowerChangeEvent += this.RootWindow_ACDCPowerChangeEvent;
            StaticTools.RootWindow.IsVisibleChanged += this.RootWindow_IsVisibleChanged;
            StaticTools.RootWindow.ResolutionChangeEvent += this.RootWindow_ResolutionChangeEvent;
            this.MouseLeftButtonUp += this.PowerModeSwitch_MouseLeftButtonUp;
        }

        private void RootWindow_ResolutionChangeEvent()
        {
            this.UpdateScale();
        }

        /// <summary>
        /// Every size is a base value times the screen factor; for example, PercentWidth 1.5 gives
        /// the on/off labels a font size of 26 × 1.5 = 39. UpdateImage runs last so the knob is
        /// placed again after the sizes change.
        /// </summary>
        private void UpdateScale()
        {
            this.offTBK.FontSize = 26 * StaticTools.PercentWidth;
            this.onTBK.FontSize = 26 * StaticTools.PercentWidth;
            this.imgWarning.Width = 25 * StaticTools.PercentWidth;
            this.imgWarning.Height = 25 * StaticTools.PercentHeight;
            this.PMNMode.FontSize = 18 * StaticTools.PercentWidth;
            this.PMSMessage.FontSize = 18 * StaticTools.PercentWidth;
            this.switchTransparentBTN.Height = 56 * StaticTools.PercentHeight;
            this.stackPanelOfSwitchButton.Margin = new Thickness(
                0,
                0,
                25 * StaticTools.PercentWidth,
                30 * StaticTools.PercentHeight);
            this.ItemTitle.Margin = new Thickness(
                42.85 * StaticTools.PercentWidth,
                0,
                0,
                42.85 * StaticTools.PercentHeight);
            this.PowerModeSwitchStatusCTRL.UpdateImage();
        }

        private void RootWindow_ACDCPowerChangeEvent()
        {
            // Skipped until the first update has run. After that, UBC_AUTO with false re-reads the
            // mode without sending a command.
            if (!PowerModeSwitch._firstTime)
            {
                this.UpdatePowerSwitchMode(UpdateBatteryUpModeCommand.UBC_AUTO, false);
            }
        }

        /// <summary>
        /// Ends any drag that the inner switch is tracking when the button is released over this
        /// control.
        /// </summary>
        private void PowerModeSwitch_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.PowerModeSwitchStatusCTRL.ParentLostMouse();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Lets a drag started on the knob keep moving while the pointer is over the parent;
            // the inner control ignores it unless _scrolling is set.
            this.PowerModeSwitchStatusCTRL.ParentOnMouseMove(e);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            this.PowerModeSwitchStatusCTRL.ParentLostMouse();
        }

        private void RootWindow_DockingStatusChangeEvent()
        {
            this.UpdatePowerSwitchMode(UpdateBatteryUpModeCommand.UBC_AUTO, false);
        }

        /// <summary>
        /// Runs when the user flips the switch. When docked (any status but DS_DISCONNECTED), the
        /// switch snaps back to On. Turning On needs the dialog's confirmation and a PAD status
        /// back from the command; turning Off needs an NB status back. On any failure the switch is
        /// put back to its earlier position without a refresh.
        /// </summary>
        private void PowerModeSwitchStatusCTRL_PowerModeSwitchChangeEvent()
        {
            if (ATKHelper.GetDockingStatus() == ATKMethods.DOCKING_STATUS.DS_DISCONNECTED)
            {
                if (this.PowerModeSwitchStatusCTRL.PowerModeSwitchOn)
                {
                    var windows = new PowerModeSwitchOSD();
                    // GetValueOrDefault turns a null dialog result into false, so closing the
                    // dialog counts as cancel.
                    if (windows.ShowDialog().GetValueOrDefault())
                    {
                        if (ATKHelper.PowerModeSwitchControl(
                            ATKMethods.PowerModeSwitch_CMD.PMS_CMD_PAD_MODE) == ATKMethods.PowerModeSwitch_Status.PMS_STATUS_PAD_MODE)
                        {
                            this.UpdatePowerSwitchMode(PowerModeSwitch.UpdateBatteryUpModeCommand.UBC_PAD, true);
                        }
                        else
                        {
                            //update UI
                            this.PowerModeSwitchStatusCTRL.PowerModeSwitchOn = false;
                        }
                    }
                    else
                    {
                        //update UI
                        this.PowerModeSwitchStatusCTRL.PowerModeSwitchOn = false;
                    }
                }
                else
                {
                    if (ATKHelper.PowerModeSwitchControl(
                        ATKMethods.PowerModeSwitch_CMD.PMS_CMD_NB_MODE) == ATKMethods.PowerModeSwitch_Status.PMS_STATUS_NB_MODE)
                    {
                        this.UpdatePowerSwitchMode(PowerModeSwitch.UpdateBatteryUpModeCommand.UBC_NB, true);
                    }
                    else
                    {
                        //update UI
                        this.PowerModeSwitchStatusCTRL.PowerModeSwitchOn = true;
                    }
                }
            }
            else
            {
                //update UI
                this.PowerModeSwitchStatusCTRL.PowerModeSwitchOn = true;
            }
        }

        /// <summary>
        /// Runs the whole update synchronously on the Dispatcher. It has three outcomes. Docked:
        /// tablet text, switch On and locked. Undocked with ACPowerMode true: notebook text, switch
        /// Off and locked. Undocked with ACPowerMode false: the mode comes from cmd and the switch
        /// is unlocked after a cooldown. SettingRegistry only matters when cmd is UBC_AUTO.
        /// </summary>
        public void UpdatePowerSwitchMode(UpdateBatteryUpModeCommand cmd, bool SettingRegistry)
        {
            var action = new System.Action(() =>
            {
                this._dockingStatus = ATKHelper.GetDockingStatus();
                // In spite of its name, this holds ACPowerMode; true locks the switch into
                // notebook mode.
                bool BatteryUpModeSwitch = StaticTools.ACPowerMode;
                string resoureName;

                if (this._dockingStatus == ATKMethods.DOCKING_STATUS.DS_DISCONNECTED)//UNDOCKED
                {
                    if (BatteryUpModeSwitch)//ON
                    {
                        this.PowerModeSwitchStatusCTRL.PowerModeSwitchOn = false;
                        
                        resoureName = "NotebookMode"; 
                        this.PMNMode.Text = (string)this.TryFindResource(resoureName);
                        this.imgWarning.Visibility = Visibility.Hidden;
                        this.PMSMessage.Text = string.Empty;

                        this.PowerModeSwitchStatusCTRL.EnableControl(false, App.DisabledOpacity);
                        this.onTBK.Opacity = this.offTBK.Opacity = this.PMNMode.Opacity = this.PMSMessage.Opacity = this.imgWarning.Opacity = App.DisabledOpacity;
                    }
                    else//OFF
                    {
                        // UBC_AUTO resolves to NB unless the hardware reports PMS_STATUS_PAD_MODE.
                        // For example, a PAD status gives setCMD PMS_CMD_PAD_MODE and cmd UBC_PAD,
                        // so the switch shows On with the warning.
                        if (cmd == UpdateBatteryUpModeCommand.UBC_AUTO)
                        {
                            var setCMD = ATKMethods.PowerModeSwitch_CMD.PMS_CMD_NB_MODE;
                            cmd = UpdateBatteryUpModeCommand.UBC_NB;
                            if (ATKHelper.GetPowerModelSwitchControl() == ATKMethods.PowerModeSwitch_Status.PMS_STATUS_PAD_MODE)
                            {
                                setCMD = ATKMethods.PowerModeSwitch_CMD.PMS_CMD_PAD_MODE;
                                cmd = UpdateBatteryUpModeCommand.UBC_PAD;
                            }

                            // Sends the resolved mode back through PowerModeSwitchControl only
                            // when asked; the return value is ignored.
                            if (SettingRegistry)
                            {
                                ATKHelper.PowerModeSwitchControl(setCMD);
                            }
                        }

                        switch (cmd)
                        {
                            case PowerModeSwitch.UpdateBatteryUpModeCommand.UBC_PAD:
                                {
                                    this.PowerModeSwitchStatusCTRL.PowerModeSwitchOn = true;
                                    resoureName = "TabletMode";
                                    this.PMNMode.Text = (string)this.TryFindResource(resoureName);
                                    this.imgWarning.Visibility = Visibility.Visible;
                                    resoureName = "TabletModeMessage";
                                    this.PMSMessage.Text = (string)this.TryFindResource(resoureName);
                                    break;
                                }
                            case PowerModeSwitch.UpdateBatteryUpModeCommand.UBC_NB:
                            // Any value other than UBC_PAD, including an unexpected one, is shown
                            // as notebook mode.
                            default:
                                {
                                    this.PowerModeSwitchStatusCTRL.PowerModeSwitchOn = false;
                                    resoureName = "NotebookMode";
                                    this.PMNMode.Text = (string)this.TryFindResource(resoureName);
                                    this.imgWarning.Visibility = Visibility.Hidden;
                                    resoureName = "NotebookModeMessage";
                                    this.PMSMessage.Text = (string)this.TryFindResource(resoureName);
                                    break;
                                }
                        }

                        // Only the labels and icon become opaque here; the switch itself is
                        // unlocked by the cooldown thread.
                        this.onTBK.Opacity = this.offTBK.Opacity = this.PMNMode.Opacity = this.PMSMessage.Opacity = this.imgWarning.Opacity = App.EnabledOpacity;

                        // A background thread keeps the 2-second sleep off the UI thread and does
                        // not keep the process alive. On the first run, this branch leaves the
                        // switch's enabled state as it was.
                        if (!PowerModeSwitch._firstTime)
                        {
                            new System.Threading.Thread(
                                new System.Threading.ThreadStart(this.StartStatusControlCooldown))
                            {
                                IsBackground = true
                            }.Start();
                        }
                    }
                }
                else //docked
                {
                    this.PowerModeSwitchStatusCTRL.PowerModeSwitchOn = true;
                    resoureName = "TabletMode";
                    this.PMNMode.Text = (string)this.TryFindResource(resoureName);
                    this.imgWarning.Visibility = Visibility.Hidden;
                    this.PMSMessage.Text = string.Empty;

                    this.PowerModeSwitchStatusCTRL.EnableControl(false, App.DisabledOpacity);
                    this.onTBK.Opacity = this.offTBK.Opacity = this.PMNMode.Opacity = this.PMSMessage.Opacity = this.imgWarning.Opacity = App.DisabledOpacity;
                }

                // Cleared at the end of every branch, so later events use the normal rules.
                if (PowerModeSwitch._firstTime)
                {
                    PowerModeSwitch._firstTime = false;
                }
            });

            try
            {
                // Invoke blocks the caller until the action has run on the UI thread. Any
                // exception, including one thrown inside the action, is swallowed, which can leave
                // the UI partly updated.
                Dispatcher.Invoke(action, null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on a worker thread; EnableControl moves to the UI thread by itself. It locks the
        /// switch for 2000 ms and unlocks it only if, at that moment, the cached docking status is
        /// still disconnected and ACPowerMode is still false.
        /// </summary>
        private void StartStatusControlCooldown()
        {
            this.PowerModeSwitchStatusCTRL.EnableControl(false, App.DisabledOpacity);
            Thread.Sleep(2000);
            if (this._dockingStatus == ATKMethods.DOCKING_STATUS.DS_DISCONNECTED && !StaticTools.ACPowerMode)
            {
                this.PowerModeSwitchStatusCTRL.EnableControl(true, App.EnabledOpacity);
            }
        }

        /// <summary>
        /// When the window becomes visible, the display is matched to the hardware. An NB status
        /// refreshes as notebook if the switch shows On; any other status refreshes as pad if it
        /// shows Off. On the first time, it always refreshes.
        /// </summary>
        private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (StaticTools.RootWindow.IsVisible)
            {
                if (ATKHelper.GetPowerModelSwitchControl() == ATKMethods.PowerModeSwitch_Status.PMS_STATUS_NB_MODE)
                {
                    if (this.PowerModeSwitchStatusCTRL.PowerModeSwitchOn ||
                        PowerModeSwitch._firstTime)
                    {
                        this.UpdatePowerSwitchMode(PowerModeSwitch.UpdateBatteryUpModeCommand.UBC_NB, false);
                    }
                }
                else
                {
                    if (!this.PowerModeSwitchStatusCTRL.PowerModeSwitchOn ||
                        PowerModeSwitch._firstTime)
                    {
                        this.UpdatePowerSwitchMode(PowerModeSwitch.UpdateBatteryUpModeCommand.UBC_PAD, false);
                    }
                }
            }
        }

        private void StackPanel_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            // A press on the panel starts a drag only if the inner switch is enabled, so a locked
            // switch ignores drags that start here.
            this.PowerModeSwitchStatusCTRL._scrolling = this.PowerModeSwitchStatusCTRL.IsEnabled;
        }
    }
}
