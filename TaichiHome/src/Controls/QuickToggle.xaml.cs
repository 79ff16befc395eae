/*
 * Keeps a WPF quick-settings panel and the hardware in step in both directions. Brightness arrives
 * from a WMI WmiMonitorBrightnessEvent watcher, from host window events and from re-reads on power
 * changes. Volume and mute arrive from CoreAudio endpoint notifications, and a 500 ms timer polls
 * rotation and ambient-light state while the root window is visible. Slider handlers write values
 * back through WMI, CoreAudio and window messages, and boolean guard flags stop a value pushed
 * into a slider from being echoed back to the hardware. Work done on background, timer and WMI
 * threads reaches the UI only through Dispatcher.Invoke, and each ACPI helper call is wrapped in
 * InitializeATKACPIDevice/UninitializeATKACPIDevice.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using TaichiHome;
using TaichiHome.Controls;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using NAudio.CoreAudioApi;
using System.Timers;
using Timer = System.Timers.Timer;
namespace TaichiHome.Controls
{
	public partial class QuickToggle : UserControl
	{
		/// <summary>
		/// WMI namespace used by SetBrightness. The static constructor assigns it before any
		/// instance exists, so the searcher_ initializer never sees null.
		/// </summary>
		private static ManagementScope scope_;

		/// <summary>
		/// Selects WmiMonitorBrightnessMethods instances, whose WmiSetBrightness method
		/// SetBrightness calls.
		/// </summary>
		private static SelectQuery query_;

		private static string result_;

		/// <summary>
		/// Matches "set radioState" followed by one non-space token captured as RESULT.
		/// set_nfc_radio_console only tests for a match and never reads the group.
		/// </summary>
		private static string pattern_;

		private static string wifiResult_;

		private static string wifiPattern_;

		/// <summary>
		/// UpdateValue writes this field directly, not the AutoRotate setter, so the periodic poll
		/// refreshes the state without sending the keyboard event.
		/// </summary>
		private bool _autoRotate;

		/// <summary>
		/// A System.Timers timer raises Elapsed on a thread-pool thread, so its handler has to
		/// marshal to the dispatcher.
		/// </summary>
		private Timer _checkRotateStatusTimer;

		private bool _airpModeOpen;

		private MMDevice device;

		/// <summary>
		/// Only updates the icon. Callers change device.AudioEndpointVolume.Mute themselves, and
		/// the volume notification copies the device's mute state back here.
		/// </summary>
		private bool _isMute = true;

		/// <summary>
		/// Set while an endpoint notification writes sliderAudio, so sliderAudio_ValueChanged does
		/// not write the same value back to the device.
		/// </summary>
		private bool _volumeNotification;

		/// <summary>
		/// True between thumb drag start and completion. While set, thumb_dragDelta alone writes
		/// the volume, and both ValueChanged and endpoint notifications are ignored.
		/// </summary>
		private bool isAudioDrag_;

		/// <summary>
		/// This flag, isBrightnessDrag_ and isBrightnessHostCallBacl_ each make
		/// sliderBrightness_ValueChanged return early, each for a different source of slider
		/// changes.
		/// </summary>
		private bool getCurBrightnessSetSliderValue;

		private bool isBrightnessDrag_;

		private bool isBrightnessHostCallBacl_;

		/// <summary>
		/// Power brightness divided by WMI brightness, set by get_curBrightness while the ambient
		/// sensor is on and the lid is open, otherwise 1. Slider values are divided by it before
		/// going to WMI. Example: WMI 80 and power 60 give 0.75, so the slider shows 60, and
		/// dragging to 45 sends 45 / 0.75 = 60.
		/// </summary>
		private double ratio_of_user_brightness_and_wmi_brightness = 1;

		private FnKeyStatusWindow _FnKeyStatusWindow;

		private ManagementObjectSearcher searcher_ = new ManagementObjectSearcher(scope_, query_);

		private int times_;

		private int times;

		private TaichiMessageBox _rotationLockNotebookModeErrorMessage;

		/// <summary>
		/// Cached sensor state. A click flips it at once, and the next poll replaces it with the
		/// value read from ACPI.
		/// </summary>
		private bool _ambientLightSensorOn;

		private string _activeScheme;

		private int getactiveschemeRepeatCount;

		private ScreenDpiSetting _screenDpiChangeDialog;

		private List<string> _powerList = new List<string>();

		public bool AutoRotate
		{
			get
			{
				return _autoRotate;
			}
			set
			{
				// The side effects run only on a real change. The OS rotation state is read back
				// here only so it can be logged.
				if (_autoRotate != value)
				{
					_autoRotate = value;
					Logger.log_info(_autoRotate.ToString(), "_autoRotate", "QuickToggle");
					GSensorKeyboardEventHelper.do_window_plus_o();
					bool enableAutoRotate = false;
					GetAutoRotateStates(out enableAutoRotate);
					Logger.log_info(enableAutoRotate.ToString(), "enableAutoRotate", "QuickToggle");
					UpdateRotationImage();
				}
			}
		}

		[DllImport("powrprof.dll", EntryPoint = "PowerGetActiveScheme")]
		public static extern uint PowerGetActiveScheme(IntPtr UserRootPowerKey, ref IntPtr ActivePolicyGuid);

		[DllImport("user32.dll", EntryPoint = "GetAutoRotationState")]
		public static extern bool GetAutoRotationState(ref tagAR_STATE input);

		[DllImport("user32.dll", SetLastError = false)]
		private static extern int GetWindowText(IntPtr hWnd, StringBuilder builder, int capacity);

		[DllImport("user32.dll", SetLastError = false)]
		private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

		[DllImport("user32.dll", SetLastError = false)]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Overload used with a registered message id and small integer arguments.
		/// RegisterWindowMessage returns the same id in every process for the same string.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern uint RegisterWindowMessage(string lpString);

		[DllImport("WMIProcX64.dll", EntryPoint = "InitializeATKACPIDevice")]
		private static extern bool InitializeATKACPIDevice();

		[DllImport("WMIProcX64.dll", EntryPoint = "UninitializeATKACPIDevice")]
		private static extern bool UninitializeATKACPIDevice();

		/// <summary>
		/// Every call in this class is made between a successful InitializeATKACPIDevice and a
		/// matching UninitializeATKACPIDevice.
		/// </summary>
		[DllImport("WMIProcX64.dll", EntryPoint = "One_Method_INT")]
		private static extern bool One_Method_INT(int szMethod, int iArg, int[] pulReturnValue);

		[DllImport("WMIProcX64.dll", EntryPoint = "Two_WMIMethod_INT")]
		private static extern bool Two_WMIMethod_INT(int szMethod, int iArg0, int iArg1, int[] pulReturnValue);

		public bool AirModeOpen
		{
			get
			{
				return _airpModeOpen;
			}
			set
			{
				if (_airpModeOpen != value)
				{
					_airpModeOpen = value;
					if (value)
					{
						imageBrushAirPlane.ImageSource = (base.Resources["BitmapImageAirplaneOff"] as BitmapImage);
						wirelessTBK.Foreground = new SolidColorBrush(Color.FromRgb(168, 168, 168));
					}
					else
					{
						imageBrushAirPlane.ImageSource = (base.Resources["BitmapImageAirplaneOn"] as BitmapImage);
						wirelessTBK.Foreground = new SolidColorBrush(Color.FromRgb(41, 146, 213));
					}
					// Rebinds the DataContext so that bindings pick up the new state. It is
					// reached only when the value actually changed.
					notify_ui_changed();
				}
			}
		}

		public bool IsMute
		{
			get
			{
				return _isMute;
			}
			set
			{
				if (_isMute != value)
				{
					_isMute = value;
					// Only the icon changes here. Writing the device mute is left to the caller.
					if (!value)
					{
						imageBrushVoice.ImageSource = (base.Resources["BitmapImageVoiceOn"] as BitmapImage);
					}
					else
					{
						imageBrushVoice.ImageSource = (base.Resources["BitmapImageVoiceOff"] as BitmapImage);
					}
					notify_ui_changed();
				}
			}
		}

		private double RatioForPowerBrightnessAndWmiBrightness
		{
			get
			{
				return ratio_of_user_brightness_and_wmi_brightness;
			}
			set
			{
				if (ratio_of_user_brightness_and_wmi_brightness != value)
				{
					ratio_of_user_brightness_and_wmi_brightness = value;
				}
			}
		}

		public QuickToggle()
		{
			InitializeComponent();
			// StaticTools.RootWindow must already exist, because all host events are subscribed
			// here.
			StaticTools.RootWindow.IsVisibleChanged += RootWindow_IsVisibleChanged;
			StaticTools.RootWindow.BrightnessChangeEvent += RootWindow_BrightnessChangeEvent;
			StaticTools.RootWindow.AmbientStatusChangeEvent += RootWindow_AmbientStatusChangeEvent;
			StaticTools.RootWindow.RootWindowsCloseEvent += RootWindow_RootWindowsCloseEvent;
			StaticTools.RootWindow.ACDCPowerChangeEvent += () => RootWindow_BatteryChangeEvent(true);
			sliderAudio.ValueChanged += sliderAudio_ValueChanged;
			sliderBrightness.ValueChanged += sliderBrightness_ValueChanged;
			// Setting Enabled and then calling Stop leaves the timer idle.
			// RootWindow_IsVisibleChanged starts it only while the root window is visible.
			_checkRotateStatusTimer = new Timer();
			_checkRotateStatusTimer.Interval = 500.0;
			_checkRotateStatusTimer.Enabled = true;
			_checkRotateStatusTimer.Elapsed += _checkRotateStatusTimer_Elapsed;
			_checkRotateStatusTimer.Stop();
			UpdataAmbientStatus();
			int systemDpi = 100;
			// Picks the DPI icon once at construction; nothing else in this class refreshes it.
			ScreenDpiSetting.get_system_dpi(out systemDpi);
			UpdatedpiImage((double)systemDpi);
			try
			{
				// init_audio_device catches its own errors and leaves device null, which is why
				// every audio path checks device for null. Failures in starting the watcher thread
				// end the process with exit code -1.
				init_audio_device();
				new Thread(SetMonitorEvent)
				{
					IsBackground = true
				}.Start();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				Environment.Exit(-1);
			}
		}

		private void RootWindow_BatteryChangeEvent(bool ACDCChange)
		{
			try
			{
				// Only power-source changes trigger a re-read. The WMI query blocks, so it runs on
				// a background thread and get_curBrightness marshals the slider update.
				if (ACDCChange)
				{
					new Thread((ThreadStart)delegate
					{
						get_curBrightnessThread();
					})
					{
						IsBackground = true
					}.Start();
				}
			}
			catch
			{
			}
		}

		private void _checkRotateStatusTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			Action method = UpdateValue;
			this.Dispatcher.Invoke(method);
		}

		private void RootWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (StaticTools.RootWindow.IsVisible)
			{
				_checkRotateStatusTimer.Start();
			}
			else
			{
				_checkRotateStatusTimer.Stop();
			}
		}

		private void UpdateValue()
		{
			try
			{
				bool enableAutoRotating = false;
				bool _states = false;
				// The auto-rotate state is true only when a sensor is present and the OS has
				// rotation enabled. A failed API call counts as false.
				_states = GetAutoRotateStates(out enableAutoRotating);
				if (_states && enableAutoRotating)
				{
					_autoRotate = true;
				}
				else
				{
					_autoRotate = false;
				}
				UpdateRotationImage();
				notify_ui_changed();
				// Re-reads the ambient sensor through ACPI on every tick, which overwrites any
				// value flipped locally by a click.
				UpdataAmbientStatus();
			}
			catch
			{
			}
		}

		private void UpdateRotationImage()
		{
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			if (device != null)
			{
				// The mute state is saved first because assigning sliderAudio.Value runs
				// sliderAudio_ValueChanged, which unmutes the device. Example: muted at 30% → the
				// slider becomes 30 → the device is unmuted → the saved mute is written back to
				// both IsMute and the device.
				bool mute = device.AudioEndpointVolume.Mute;
				sliderAudio.Value = (int)(device.AudioEndpointVolume.MasterVolumeLevelScalar * 100f);
				Thread.Sleep(5);
				device.AudioEndpointVolume.Mute = (IsMute = mute);
			}
			try
			{
				new Thread((ThreadStart)delegate
				{
					get_curBrightnessThread();
				})
				{
					IsBackground = true
				}.Start();
			}
			catch
			{
			}
			notify_ui_changed();
		}

		public void ToString(object sender, EventLogEntry e)
		{
			Environment.Exit(Environment.ExitCode);
		}

		private void get_curBrightnessThread()
		{
			// Passing false makes the slider update go through Dispatcher.Invoke, as callers of
			// this method run off the UI thread.
			try
			{
				get_curBrightness(noDispatcher: false);
			}
			catch
			{
			}
		}

		~QuickToggle()
		{
			if (searcher_ != null)
			{
				searcher_.Dispose();
				searcher_ = null;
			}
		}

		private void sliderAudio_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			lock (this)
			{
				// Only changes made outside a drag and outside a notification reach the device.
				// Any such change also unmutes it. Example: a value of 45 gives a scalar of 0.45.
				if (!isAudioDrag_ && !_volumeNotification)
				{
					Slider slider = sender as Slider;
					if (slider != null && device != null)
					{
						IsMute = false;
						device.AudioEndpointVolume.Mute = IsMute;
						device.AudioEndpointVolume.MasterVolumeLevelScalar = (float)slider.Value / 100f;
					}
				}
			}
		}

		private void sliderBrightness_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			// Skips changes that came from a drag (thumb_dragDelta2 handles those), from a
			// hardware read-back, or from the host window, so that none of them is written back to
			// WMI.
			if (isBrightnessDrag_ || getCurBrightnessSetSliderValue || isBrightnessHostCallBacl_)
			{
				return;
			}
			Slider slider = (sender as Slider);
			if (slider == null)
			{
				return;
			}
			try
			{
				double num = slider.Value;
				// Maps the displayed value back to the WMI scale using the ratio from
				// get_curBrightness. With a ratio of 0.75, 59 becomes 78.67, and the byte cast
				// truncates that to 78. Results above 255 are capped at 255.
				if (_ambientLightSensorOn && !StaticTools.LidisClosed && RatioForPowerBrightnessAndWmiBrightness != 0.0)
				{
					num /= RatioForPowerBrightnessAndWmiBrightness;
				}
				SetBrightness((byte)Math.Min(num, byte.MaxValue));
			}
			catch
			{
			}
		}

		private bool get_current_airplane_mode_state()
		{
			RegistryKey localMachine = Registry.LocalMachine;
			RegistryKey registryKey = localMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\RadioManagement\\SystemRadioState", writable: false);
			if (registryKey == null)
			{
				throw new Exception("Can't get airplanet mode status");
			}
			int num = 54088;
			int num2 = (int)registryKey.GetValue("", num);
			if (num2 == num)
			{
				throw new Exception("Can't get airplanet mode status");
			}
			bool result = false;
			result = ((num2 != 0) ? true : false);
			return result;
		}

		private void init_audio_device()
		{
			device = null;
			try
			{
				MMDeviceEnumerator mMDeviceEnumerator = new MMDeviceEnumerator();
				// Binds to the current default multimedia render device only. A device selected
				// later as default is not followed.
				device = mMDeviceEnumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia);
				device.AudioEndpointVolume.OnVolumeNotification += AudioEndpointVolume_OnVolumeNotification;
			}
			catch (Exception)
			{
				MessageBox.Show("Initialize audio device failed");
			}
		}

		private void AudioEndpointVolume_OnVolumeNotification(AudioVolumeNotificationData data)
		{
			// Raised on a CoreAudio thread. Dispatcher.Invoke blocks that thread until the slider
			// and the mute icon are updated on the UI thread.
			if (!isAudioDrag_ && !_volumeNotification)
			{
				double volume = data.MasterVolume * 100f;
				Action method = delegate
				{
					if (sliderAudio.Value != volume)
					{
						// The guard is raised around the assignment so that
						// sliderAudio_ValueChanged does not write the value back to the device.
						_volumeNotification = true;
						sliderAudio.Value = volume;
						_volumeNotification = false;
					}
					IsMute = data.Muted;
				};
				this.Dispatcher.Invoke(method, DispatcherPriority.Normal, null);
			}
		}

		private void AudioThumb_dragStart(object sender, DragStartedEventArgs e)
		{
			isAudioDrag_ = true;
			StaticTools.StopScroll = true;
			// Starting a drag always unmutes, both in the UI and on the device. StopScroll stays
			// set until the drag completes.
			IsMute = false;
			if (device != null)
			{
				device.AudioEndpointVolume.Mute = IsMute;
			}
			e.Handled = true;
		}

		private void AudioThumb_dragCompleted(object sender, DragCompletedEventArgs e)
		{
			isAudioDrag_ = false;
			StaticTools.StopScroll = false;
		}

		private void thumb_dragDelta(object sender, DragDeltaEventArgs e)
		{
			Slider slider = e.Source as Slider;
			if (slider == null)
			{
				return;
			}
			if (device != null)
			{
				// During a drag ValueChanged is suppressed, so each delta writes the volume here.
				// No final write is needed on completion.
				device.AudioEndpointVolume.MasterVolumeLevelScalar = (float)slider.Value / 100f;
			}
		}

		public void SetMonitorEvent()
		{
			string path = "root\\wmi";
			string query = "SELECT * FROM WmiMonitorBrightnessEvent";
			// Waits up to 1 s per poll and returns events in blocks of 1. Start returns at once,
			// so the thread that runs this method finishes right after it.
			EventWatcherOptions options = new EventWatcherOptions(null, new TimeSpan(0, 0, 1), 1);
			try
			{
				ManagementEventWatcher watcher = new ManagementEventWatcher(path, query, options);
				watcher.EventArrived += watcher_EventArrived;
				watcher.Start();
			}
			catch
			{
			}
		}

		private void watcher_EventArrived(object sender, EventArrivedEventArgs e)
		{
			Console.WriteLine("Enter watcher_EventArrived");
			try
			{
				// EventArrived runs on a WMI thread, hence noDispatcher is false.
				get_curBrightness(noDispatcher: false);
			}
			catch
			{
			}
		}

		private void get_curBrightness(bool noDispatcher)
		{
			// int.MinValue marks "no reading". If no instance reports CurrentBrightness the slider
			// is left untouched. With several instances, the last one read wins.
			int currentWmiiBrightness = int.MinValue;
			using (ManagementClass managementClass = new ManagementClass("root\\WMI", "WmiMonitorBrightness", null))
			using (ManagementObjectCollection instances = managementClass.GetInstances())
			foreach (ManagementObject item in instances)
			using (item)
			{
				PropertyDataCollection properties = item.Properties;
				foreach (PropertyData item2 in properties)
				{
					string name;
					if ((name = item2.Name) != null && name == "CurrentBrightness")
					{
						currentWmiiBrightness = int.Parse(item2.Value.ToString());
					}
				}
			}
			// With the sensor on and the lid open, the slider shows
			// StaticTools.SCREEN_CURRENT_BRIGHTNESS instead of the WMI value, and the ratio
			// between the two is stored. A missing WMI reading returns early and keeps the old
			// ratio.
			if (_ambientLightSensorOn && !StaticTools.LidisClosed)
			{
				Console.WriteLine("_ambientLightSensorOn is on");
				int output = int.MinValue;
				if (currentWmiiBrightness == int.MinValue || !get_power_value(StaticTools.ACPowerMode, out output))
				{
					return;
				}
				// A zero on either side would make the ratio 0 or infinite. In that case both
				// values are forced to 0 and the ratio is reset to 1.
				if (currentWmiiBrightness != 0 && output != 0)
				{
					RatioForPowerBrightnessAndWmiBrightness = (double)output / (double)currentWmiiBrightness;
					currentWmiiBrightness = output;
				}
				else
				{
					currentWmiiBrightness = (output = 0);
					RatioForPowerBrightnessAndWmiBrightness = 1.0;
				}
				Console.WriteLine("Get uiBrightness : {0} , powerBrightness : {1}", currentWmiiBrightness, output);
			}
			else
			{
				RatioForPowerBrightnessAndWmiBrightness = 1.0;
			}
			// Readings are dropped while the user drags or while a host value is being applied, so
			// the thumb does not jump under the user.
			if (currentWmiiBrightness != int.MinValue && !isBrightnessDrag_ && !isBrightnessHostCallBacl_)
			{
				if (!noDispatcher)
				{
					Action method = delegate
					{
						SetSliderValue(currentWmiiBrightness);
					};
					this.Dispatcher.Invoke(method);
				}
				else
				{
					SetSliderValue(currentWmiiBrightness);
				}
			}
		}

		private bool get_power_value(bool isAC, out int outBrightness)
		{
			outBrightness = StaticTools.SCREEN_CURRENT_BRIGHTNESS;
			return true;
		}

		private void SetSliderValue(int value)
		{
			// The flag stops sliderBrightness_ValueChanged from sending a value that was just read
			// from the hardware back to it.
			if (sliderBrightness.Value != (double)value)
			{
				getCurBrightnessSetSliderValue = true;
				sliderBrightness.Value = value;
				getCurBrightnessSetSliderValue = false;
			}
		}

		private void RootWindow_BrightnessChangeEvent(int newValue)
		{
			// Applies the value pushed by the host window without echoing it to WMI. The value is
			// ignored during a drag.
			if (sliderBrightness.Value != (double)newValue && !isBrightnessDrag_)
			{
				isBrightnessHostCallBacl_ = true;
				sliderBrightness.Value = (double)newValue;
				isBrightnessHostCallBacl_ = false;
			}
		}

		private void SetBrightness(byte targetBrightness)
		{
			// WmiSetBrightness takes a timeout and a level. Only the first instance found is set,
			// because of the break. A forward to the second screen always follows on a background
			// thread.
			using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(scope_, query_))
			using (ManagementObjectCollection managementObjectCollection = managementObjectSearcher.Get())
				foreach (ManagementObject item in managementObjectCollection)
				{
					item.InvokeMethod("WmiSetBrightness", new object[2]
					{
						uint.MaxValue,
						targetBrightness
					});
					break;
				}
			new Thread(Set_A_Panel_Brightness)
			{
				IsBackground = true
			}.Start((int)targetBrightness);
		}

		private void Set_A_Panel_Brightness(object inputObj)
		{
			try
			{
				int num = (int)inputObj;
				Methods.EDisplayState states = Methods.WinApi.User_32.GetStates();
				// Only in second-screen-only mode is the value forwarded to the window titled
				// "BrightnessHost". SendMessage blocks until that window handles it, which is why
				// this runs on its own thread. All errors are swallowed.
				if (states == Methods.EDisplayState.SECOND_SCREEN_ONLY)
				{
					IntPtr intPtr = FindWindow(null, "BrightnessHost");
					if (intPtr != IntPtr.Zero)
					{
						uint msg = RegisterWindowMessage("TaichiHomeSetBrightness");
						// The brightness travels in lParam, and wParam is zero.
						IntPtr lParam = new IntPtr((uint)num);
						SendMessage(intPtr, msg, UIntPtr.Zero, lParam);
					}
				}
			}
			catch
			{
			}
		}

		private void thumb_dragStart(object sender, DragStartedEventArgs e)
		{
			// While set, ValueChanged ignores the slider and incoming readings are dropped.
			// thumb_dragDelta2 writes each step instead.
			isBrightnessDrag_ = true;
			StaticTools.StopScroll = true;
			e.Handled = true;
		}

		private void thumb_dragCompleted(object sender, DragCompletedEventArgs e)
		{
			isBrightnessDrag_ = false;
			StaticTools.StopScroll = false;
		}

		private void thumb_dragDelta2(object sender, DragDeltaEventArgs e)
		{
			Slider slider = e.Source as Slider;
			if (slider == null)
			{
				return;
			}
			try
			{
				double num = slider.Value;
				// Same conversion as sliderBrightness_ValueChanged, because that handler is
				// bypassed during a drag. Each delta makes a WMI call and starts a forwarding
				// thread.
				if (_ambientLightSensorOn && !StaticTools.LidisClosed && RatioForPowerBrightnessAndWmiBrightness != 0.0)
				{
					num /= RatioForPowerBrightnessAndWmiBrightness;
				}
				SetBrightness((byte)Math.Min(num, byte.MaxValue));
			}
			catch
			{
			}
		}

		private void notify_ui_changed()
		{
			Action method = delegate
			{
				// Setting DataContext to null and back to this forces every binding in the control
				// to re-evaluate. Invoke makes the method callable from any thread.
				base.DataContext = null;
				base.DataContext = this;
			};
			try
			{
				this.Dispatcher.Invoke(method);
			}
			catch
			{
			}
		}

		private void buttonAirPlaneMode_Click(object sender, RoutedEventArgs e)
		{
			// One window is reused while it is open. The Closed handler clears the field, because
			// a closed WPF window cannot be shown again. ShowDialog blocks until the window
			// closes.
			if (_FnKeyStatusWindow == null)
			{
				_FnKeyStatusWindow = new FnKeyStatusWindow();
				_FnKeyStatusWindow.Closed += _FnKeyStatusWindow_Closed;
			}
			_FnKeyStatusWindow.ShowDialog();
		}

		private void _FnKeyStatusWindow_Closed(object sender, EventArgs e)
		{
			_FnKeyStatusWindow = null;
		}

		private void RootWindow_RootWindowsCloseEvent()
		{
			if (_FnKeyStatusWindow != null)
			{
				// Lets the root window's shutdown also close a modal FnKeyStatusWindow that is
				// still open.
				_FnKeyStatusWindow.Close();
			}
		}

		private void timer__Tick(object sender, EventArgs e)
		{
			DispatcherTimer dispatcherTimer = sender as DispatcherTimer;
			if (dispatcherTimer == null)
			{
				return;
			}
			dispatcherTimer.Stop();
			if (times < 30)
			{
				times++;
				dispatcherTimer.Start();
			}
			else
			{
				times = 0;
			}
		}

		private int ParserMethodStr(string szMethod)
		{
			// Writes each byte of the string as two hex digits and parses the result as one
			// integer. Example: "AB" gives bytes 0x41 0x42, the text "4142" and the value 16706.
			// Four single-byte characters fill an int. More make int.Parse throw
			// OverflowException.
			byte[] bytes = Encoding.Default.GetBytes(szMethod);
			string text = "";
			byte[] array = bytes;
			foreach (byte b in array)
			{
				text += $"{b:X2}";
			}
			return int.Parse(text, NumberStyles.HexNumber);
		}

		private void toggle_airplane_mode()
		{
			try
			{
				if (InitializeATKACPIDevice())
				{
					int[] pulReturnValue = new int[1];
					Two_WMIMethod_INT(ParserMethodStr("SVED"), (int)new Int32Converter().ConvertFromString("0x00100021"), 136, pulReturnValue);
					UninitializeATKACPIDevice();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void buttonVoice__Click(object sender, RoutedEventArgs e)
		{
			if (device != null)
			{
				// Only the device is written. IsMute and the icon follow when the endpoint
				// notification arrives.
				device.AudioEndpointVolume.Mute = !IsMute;
			}
		}

		private void buttonRotationMode_Click_1(object sender, RoutedEventArgs e)
		{
			try
			{
				bool enableAutoRotating = false;
				bool _states = false;
				_states = GetAutoRotateStates(out enableAutoRotating);
				// Turns rotation on only when a sensor exists and the OS has it disabled. Turns it
				// off when it is on and either the OS agrees or no sensor is reported.
				if (!AutoRotate && _states && !enableAutoRotating)
				{
					AutoRotate = !AutoRotate;
				}
				else if (AutoRotate && ((_states && enableAutoRotating) || !_states))
				{
					AutoRotate = !AutoRotate;
				}
				else if (!_states && !StaticTools.LidisClosed)
				{
					if (_rotationLockNotebookModeErrorMessage != null)
					{
						_rotationLockNotebookModeErrorMessage.Closed -= _rotationLockNotebookModeErrorMessage_Closed;
						_rotationLockNotebookModeErrorMessage.Close();
						_rotationLockNotebookModeErrorMessage = null;
					}
					_rotationLockNotebookModeErrorMessage = new TaichiMessageBox();
					_rotationLockNotebookModeErrorMessage.SetMessageContent(StaticTools.m_lang.m_lan_str.m_RotateDisableErrorMessage);
					_rotationLockNotebookModeErrorMessage.Closed += _rotationLockNotebookModeErrorMessage_Closed;
					_rotationLockNotebookModeErrorMessage.Show();
					StaticTools.SetMainWindowsTopmost(bTopmost: false);
				}
				// Restarts the poll timer so the next state read is a full interval away.
				RebootTime();
			}
			catch (Exception)
			{
			}
		}

		private void _rotationLockNotebookModeErrorMessage_Closed(object sender, EventArgs e)
		{
			if (_rotationLockNotebookModeErrorMessage != null)
			{
				_rotationLockNotebookModeErrorMessage.Closed -= _rotationLockNotebookModeErrorMessage_Closed;
			}
			_rotationLockNotebookModeErrorMessage = null;
			StaticTools.SetMainWindowsTopmost(bTopmost: true);
		}

		private bool GetAutoRotateStates(out bool enableAutoRotate)
		{
			bool result = false;
			enableAutoRotate = false;
			// Starts as AR_NOSENSOR so that a value the call leaves unchanged reads as "no
			// sensor". A failed call returns false with enableAutoRotate false.
			tagAR_STATE input = tagAR_STATE.AR_NOSENSOR;
			if (GetAutoRotationState(ref input))
			{
				if ((input & tagAR_STATE.AR_NOSENSOR) == tagAR_STATE.AR_NOSENSOR)
				{
					result = false;
				}
				else
				{
					result = true;
				}
				if (result)
				{
					// A flag enum is tested by masking: rotation counts as enabled only when the
					// AR_DISABLED bit is clear.
					enableAutoRotate = ((input & tagAR_STATE.AR_DISABLED) != tagAR_STATE.AR_DISABLED);
				}
			}
			return result;
		}

		private bool set_nfc_radio_console(string radioState)
		{
			Process process = new Process();
			// The executable is resolved against the process's current directory, not the assembly
			// location. Its argument is "set:radiostate" followed by radioState.
			process.StartInfo.FileName = Path.Combine(Environment.CurrentDirectory, "NfpCaller64.exe");
			process.StartInfo.Arguments = $"{"set:radiostate"} {radioState}";
			process.StartInfo.UseShellExecute = false;
			process.StartInfo.RedirectStandardInput = true;
			process.StartInfo.RedirectStandardOutput = true;
			process.StartInfo.RedirectStandardError = true;
			process.StartInfo.CreateNoWindow = true;
			StringBuilder output = new StringBuilder();
			StringBuilder error = new StringBuilder();
			AutoResetEvent outputWaitHandle = new AutoResetEvent(initialState: false);
			AutoResetEvent errorWaitHandle = new AutoResetEvent(initialState: false);
			process.OutputDataReceived += delegate(object sender, DataReceivedEventArgs e)
			{
				if (e.Data != null)
				{
					output.AppendLine(e.Data);
				}
				else
				{
					try
					{
						outputWaitHandle?.Set();
					}
					catch
					{
					}
				}
			};
			process.ErrorDataReceived += delegate(object sender, DataReceivedEventArgs e)
			{
				if (e.Data != null)
				{
					error.AppendLine(e.Data);
				}
				else
				{
					try
					{
						errorWaitHandle?.Set();
					}
					catch
					{
					}
				}
			};
			try
			{
				bool flag = false;
				flag = process.Start();
				if (flag)
				{
					process.StandardInput.AutoFlush = true;
					process.BeginOutputReadLine();
					process.BeginErrorReadLine();
					// "exit" is written to stdin, then WaitForExit blocks the caller until the
					// process ends, with no timeout.
					try
					{
						process.StandardInput.WriteLine("exit");
					}
					catch (IOException)
					{
					}
					process.WaitForExit();
					process.Close();
				}
			}
			catch (Win32Exception)
			{
			}
			catch (Exception)
			{
			}
			finally
			{
				outputWaitHandle.Close();
				errorWaitHandle.Close();
				if (process != null)
				{
					process.Close();
					process = null;
				}
				errorWaitHandle = null;
				outputWaitHandle = null;
			}
			string input = output.ToString();
			// Success means only that stdout contained the pattern_ line. Start failures and
			// exceptions are swallowed, leave the output empty and so return false.
			if (Regex.IsMatch(input, pattern_))
			{
				return true;
			}
			return false;
		}

		public bool set_nfc_registry(int value)
		{
			bool result = false;
			RegistryKey localMachine = Registry.LocalMachine;
			RegistryKey registryKey = localMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\RadioManagement\\Misc\\NfcRadioManager\\NfcRadio1", writable: true);
			if (registryKey == null)
			{
				// Returns false only when the key is missing. Other registry errors propagate to
				// the caller.
				return false;
			}
			registryKey.SetValue("RadioState", value, RegistryValueKind.DWord);
			registryKey.Close();
			result = true;
			return result;
		}

		public bool get_nfc_state()
		{
			bool result = false;
			RegistryKey localMachine = Registry.LocalMachine;
			RegistryKey registryKey = null;
			try
			{
				registryKey = localMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\RadioManagement\\Misc\\NfcRadioManager\\NfcRadio1");
				if (registryKey == null)
				{
					return result;
				}
			}
			catch
			{
				return false;
			}
			// The default is non-zero, so a missing RadioState value reads as false. Only a stored
			// 0 gives true, and any read error also gives false.
			int defaultValue = 54088;
			int num = int.MinValue;
			try
			{
				num = (int)registryKey.GetValue("RadioState", defaultValue);
				if (num == 0)
				{
					result = true;
				}
			}
			catch
			{
			}
			registryKey.Close();
			return result;
		}

		private void RootWindow_AmbientStatusChangeEvent()
		{
			UpdataAmbientStatus();
		}

		private void UpdataAmbientStatus()
		{
			_ambientLightSensorOn = AmbientIsEnable();
			SetAmbientStatusImage();
		}

		private bool AmbientIsEnable()
		{
			bool result = false;
			try
			{
				if (InitializeATKACPIDevice())
				{
					int num = 1;
					int[] pulReturnValue = new int[1];
					One_Method_INT(ParserMethodStr("STSD"), (int)new Int32Converter().ConvertFromString("0x00050001"), pulReturnValue);
					// Only bit 0 of the returned value is tested. A failed initialization or any
					// exception leaves the result false.
					if ((pulReturnValue[0] & num) == num)
					{
						result = true;
					}
					UninitializeATKACPIDevice();
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		private void RebootTime()
		{
			_checkRotateStatusTimer.Stop();
			_checkRotateStatusTimer.Start();
		}

		private void buttonAmbientStatus_Click_1(object sender, RoutedEventArgs e)
		{
			IntPtr intPtr = FindWindow("HCONTROL", "HCONTROL");
			if (intPtr != IntPtr.Zero)
			{
				// Sends the registered message with wParam 122 and lParam 1 to the window whose
				// class and title are both "HCONTROL". The local flag flips even if that window is
				// not found, and the next poll corrects it from ACPI.
				uint msg = RegisterWindowMessage("ACPI Simulation through ATKHotkey from Application");
				SendMessage(intPtr, msg, 122, 1);
			}
			_ambientLightSensorOn = !_ambientLightSensorOn;
			SetAmbientStatusImage();
			RebootTime();
		}

		private void SetAmbientStatusImage()
		{
			if (_ambientLightSensorOn)
			{
				imageBrushAmbientStatus.ImageSource = (base.Resources["BitmapAmbientOn"] as BitmapImage);
				AmbientLightTBK.Foreground = new SolidColorBrush(Color.FromRgb(41, 146, 213));
			}
			else
			{
				imageBrushAmbientStatus.ImageSource = (base.Resources["BitmapAmbientOff"] as BitmapImage);
				AmbientLightTBK.Foreground = new SolidColorBrush(Color.FromRgb(168, 168, 168));
			}
		}

		private void buttonDPIStatus_Click_1(object sender, RoutedEventArgs e)
		{
			ShowScreenDpiDialog();
		}

		private void ShowScreenDpiDialog()
		{
			// Unhooks Closed before closing the old dialog, so its handler cannot clear the new
			// field or restore topmost while the new dialog is open.
			if (_screenDpiChangeDialog != null)
			{
				_screenDpiChangeDialog.Closed -= _screenDpiChangeDialog_Closed;
				_screenDpiChangeDialog.Close();
				_screenDpiChangeDialog = null;
			}
			_screenDpiChangeDialog = new ScreenDpiSetting();
			_screenDpiChangeDialog.Closed += _screenDpiChangeDialog_Closed;
			_screenDpiChangeDialog.Show();
			StaticTools.SetMainWindowsTopmost(bTopmost: false);
		}

		private void _screenDpiChangeDialog_Closed(object sender, EventArgs e)
		{
			if (_screenDpiChangeDialog != null)
			{
				_screenDpiChangeDialog.Closed -= _screenDpiChangeDialog_Closed;
			}
			_screenDpiChangeDialog = null;
			StaticTools.SetMainWindowsTopmost(bTopmost: true);
		}

		private void UpdatedpiImage(double dpiValue)
		{
			// Bands are half-open and 25 wide. Example: 144 falls in [125, 150) and shows
			// dpi125Image. Anything at or above 200 shows dpi200Image.
			if (dpiValue < 125.0)
			{
				imageBrushDPIStatus.ImageSource = (base.Resources["dpi100Image"] as BitmapImage);
			}
			else if (125.0 <= dpiValue && dpiValue < 150.0)
			{
				imageBrushDPIStatus.ImageSource = (base.Resources["dpi125Image"] as BitmapImage);
			}
			else if (150.0 <= dpiValue && dpiValue < 175.0)
			{
				imageBrushDPIStatus.ImageSource = (base.Resources["dpi150Image"] as BitmapImage);
			}
			else if (175.0 <= dpiValue && dpiValue < 200.0)
			{
				imageBrushDPIStatus.ImageSource = (base.Resources["dpi175Image"] as BitmapImage);
			}
			else
			{
				imageBrushDPIStatus.ImageSource = (base.Resources["dpi200Image"] as BitmapImage);
			}
		}

		static QuickToggle()
		{
			// A static constructor runs before the first instance is created, so scope_ and query_
			// are set before searcher_ and SetBrightness use them.
			scope_ = new ManagementScope("root\\WMI");
			query_ = new SelectQuery("WmiMonitorBrightnessMethods");
			result_ = "RESULT";
			pattern_ = "set radioState\\s*(?<" + result_ + ">[^\\s]+)";
			wifiResult_ = "RESULT";
			wifiPattern_ = "WiFi Status\\s*:\\s*(?<" + wifiResult_ + ">[^\\s]+)";
		}
	}
}
