using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using Nokia.TeltaLor.Controls.Interop;

namespace Nokia.TeltaLor.Controls
{
    /// <summary>
    /// Displays a balloon tool tip relative to a specified control.
    /// </summary>
    internal sealed class BalloonToolTipInternal : IDisposable
    {
        #region Inner types

        /// <summary>
        /// Represents the native tool tip window.
        /// </summary>
        private sealed class BalloonToolTipWindow : IDisposable
        {
            #region Inner types

            #region BalloonToolTipNativeWindow

            /// <summary>
            /// Passes every message to the owner's WndProc, which decides what reaches default
            /// handling.
            /// </summary>
            private sealed class BalloonToolTipNativeWindow : NativeWindow
            {
                private readonly BalloonToolTipWindow owner;

                public BalloonToolTipNativeWindow(BalloonToolTipWindow owner)
                {
                    this.owner = owner;
                }

                protected override void WndProc(ref Message m)
                {
                    owner.WndProc(ref m);
                }
            }

            #endregion

            #endregion

            #region Constants

            /// <summary>
            /// Standard tooltip styles: show even while the owner is inactive, balloon shape, and a
            /// close button.
            /// </summary>
            private const int TTS_ALWAYSTIP = 0x01;
            private const int TTS_BALLOON = 0x40;
            private const int TTS_CLOSE = 0x80;

            /// <summary>
            /// Message IDs are WM_USER (1024) plus an offset. For example, TTM_ADDTOOL is 1024 + 50
            /// = 1074. The messages that carry text are the wide-string ones, as TOOLINFO is.
            /// </summary>
            private const int TTM_DELTOOL = 1029;
            private const int TTM_UPDATETIPTEXT = 1081;
            private const int TTM_TRACKACTIVATE = 1041;
            private const int TTM_TRACKPOSITION = 1042;
            private const int TTM_SETTIPBKCOLOR = 1043;
            private const int TTM_SETTIPTEXTCOLOR = 1044;
            private const int TTM_SETMAXTIPWIDTH = 1048;
            private const int TTM_UPDATE = 1053;
            private const int TTM_SETTITLE = 1057;
            private const int TTM_ADDTOOL = 1074;
            private const int TTM_GETTOOLINFO = 1077;

            private const int WM_CLOSE = 16;
            private const int WM_LBUTTONDOWN = 513;
            private const int WM_RBUTTONDOWN = 516;

            #endregion

            #region Fields

            private readonly BalloonToolTipNativeWindow internalWindow;

            #endregion

            #region Constructors

            /// <summary>
            /// No native window exists until CreateHandle is called.
            /// </summary>
            public BalloonToolTipWindow()
            {
                internalWindow = new BalloonToolTipNativeWindow(this);
            }

            #endregion

            #region Properties

            #region Handle

            /// <summary>
            /// Gets the handle of the window.
            /// </summary>
            /// <value>A <see cref="IntPtr"/> that represents the handle of the window. The default is <see cref="IntPtr.Zero"/>.</value>
            [Browsable(false)]
            public IntPtr Handle
            {
                get { return internalWindow.Handle; }
            }

            #endregion

            #region IsHandleCreated

            /// <summary>
            /// Gets a value indicating whether the window handle has been created.
            /// </summary>
            /// <value>True if the window handle has been created; otherwise, false.</value>
            public bool IsHandleCreated
            {
                // The handle is zero before CreateHandle and again after DestroyHandle.
                get { return (internalWindow.Handle != IntPtr.Zero); }
            }

            #endregion

            #endregion

            #region Methods

            #region Instance

            /// <summary>
            /// Creates a window and its handle with the specified parent.
            /// </summary>
            /// <param name="parentWindow">An <see cref="IWin32Window"/> that represents the parent of the window to create.</param> 
            public void CreateHandle(IWin32Window parentWindow)
            {
                // The tooltip window class must be registered before a "tooltips_class32" window
                // can be created. ICC_TAB_CLASSES registers it.
                INITCOMMONCONTROLSEX icc = new INITCOMMONCONTROLSEX();
                icc.dwSize = Marshal.SizeOf(typeof (INITCOMMONCONTROLSEX));
                icc.dwICC = INITCOMMONCONTROLSEX_dwICC.ICC_TAB_CLASSES;
                UnsafeNativeMethods.InitCommonControlsEx(ref icc);

                CreateParams createParams = new CreateParams();
                createParams.ClassName = "tooltips_class32";
                // An empty caption rather than none: Mono's WinForms refuses a null caption.
                createParams.Caption = String.Empty;
                createParams.Style = TTS_ALWAYSTIP | TTS_BALLOON | TTS_CLOSE;
                // Without a parent window the tooltip has no owner.
                createParams.Parent = parentWindow != null ? parentWindow.Handle : IntPtr.Zero;
                internalWindow.CreateHandle(createParams);

                // Clears topmost without moving, sizing or activating, so the tip never takes
                // focus from the application.
                UnsafeNativeMethods.SetWindowPos(
                    new HandleRef(this, Handle),
                    new HandleRef(null, NativeConstants.HWND_NOTOPMOST),
                    0, 0, 0, 0,
                    SetWindowPos_uFlags.SWP_NOSIZE | SetWindowPos_uFlags.SWP_NOMOVE | SetWindowPos_uFlags.SWP_NOACTIVATE
                    );
            }

            /// <summary>
            /// Associates a tool with the tooltip window.
            /// </summary>
            /// <param name="toolWindow">An <see cref="IWin32Window"/> that represents the tool to associate with the tooltip window.</param>
            public void AddTool(IWin32Window toolWindow)
            {
                AddTool(toolWindow, null);
            }

            /// <summary>
            /// Associates a tool with the tooltip window and set the tooltip text.
            /// </summary>
            /// <param name="toolWindow">An <see cref="IWin32Window"/> that represents the tool to associate with the tooltip window.</param>
            /// <param name="text">The tooltip text.</param>
            public void AddTool(IWin32Window toolWindow, string text)
            {
                // cbSize must match the marshalled struct size, or the control rejects the
                // message.
                TOOLINFO toolInfo = new TOOLINFO();
                toolInfo.cbSize = Marshal.SizeOf(typeof (TOOLINFO));
                toolInfo.hwnd = toolWindow.Handle;
                toolInfo.uId = toolWindow.Handle;
                // TTF_IDISHWND makes the control's handle the tool ID. TTF_TRACK means the tip
                // appears only through TTM_TRACKPOSITION and TTM_TRACKACTIVATE, never on hover.
                toolInfo.uFlags = TOOLINFO_uFlags.TTF_IDISHWND | TOOLINFO_uFlags.TTF_TRACK;
                toolInfo.hinst = IntPtr.Zero;
                toolInfo.lpszText = text;

                UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), TTM_ADDTOOL, IntPtr.Zero, ref toolInfo);
            }

            /// <summary>
            /// Determines whether the tooltip window has a tool with a specified window.
            /// </summary>
            /// <param name="toolWindow">An <see cref="IWin32Window"/> that represents the tool to search for.</param>
            /// <returns>true if the window has the <paramref name="toolWindow"/>; otherwise false.</returns>
            public bool HasTool(IWin32Window toolWindow)
            {
                TOOLINFO toolInfo = new TOOLINFO();
                toolInfo.cbSize = Marshal.SizeOf(typeof (TOOLINFO));
                toolInfo.hwnd = toolWindow.Handle;
                toolInfo.uId = toolWindow.Handle;

                // Lookup is by hwnd and uId only. A nonzero result means the tool is registered.
                return UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), TTM_GETTOOLINFO, IntPtr.Zero, ref toolInfo) != IntPtr.Zero;
            }

            /// <summary>
            /// Removes the tool window from the tooltip window.
            /// </summary>
            /// <param name="toolWindow">An <see cref="IWin32Window"/> that represents the tool to remove.</param>
            public void RemoveTool(IWin32Window toolWindow)
            {
                TOOLINFO toolInfo = new TOOLINFO();
                toolInfo.cbSize = Marshal.SizeOf(typeof (TOOLINFO));
                toolInfo.hwnd = toolWindow.Handle;
                toolInfo.uId = toolWindow.Handle;

                UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), TTM_DELTOOL, IntPtr.Zero, ref toolInfo);
            }

            /// <summary>
            /// Redraws the tooltip.
            /// </summary>
            public void Refresh()
            {
                UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), TTM_UPDATE, IntPtr.Zero, IntPtr.Zero);
            }

            /// <summary>
            /// Sets the background color of the tooltip window.
            /// </summary>
            /// <param name="color">A <see cref="Color"/> that represents the background color of the tooltip window.</param>
            public void SetBackColor(Color color)
            {
                // ToWin32 gives 0x00BBGGRR, so pure red (255, 0, 0) becomes 0x000000FF.
                UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), TTM_SETTIPBKCOLOR, ColorTranslator.ToWin32(color), IntPtr.Zero);
            }

            /// <summary>
            /// Sets the foreground color of the tooltip window.
            /// </summary>
            /// <param name="color">A <see cref="Color"/> that represents the foreground color of the tooltip window.</param>
            public void SetForeColor(Color color)
            {
                UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), TTM_SETTIPTEXTCOLOR, ColorTranslator.ToWin32(color), IntPtr.Zero);
            }

            /// <summary>
            /// Sets the location of the tooltip window.
            /// </summary>
            /// <param name="toolWindow">An <see cref="IWin32Window"/> that represents the associated window.</param>
            /// <param name="location">A <see cref="Point"/> that represents the window location relative to associated.</param>
            public void SetLocation(IWin32Window toolWindow, Point location)
            {
                POINT p = new POINT();
                p.x = location.X;
                p.y = location.Y;
                // Tracking positions are in screen coordinates, so the point given relative to the
                // control is converted first.
                UnsafeNativeMethods.ClientToScreen(new HandleRef(toolWindow, toolWindow.Handle), ref p);
                // Packs y into the high word and x into the low word. For example, screen point
                // (100, 50) gives (50 << 16) + 100 = 3276900.
                UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), TTM_TRACKPOSITION, IntPtr.Zero, new IntPtr((p.y << 16) + p.x));
            }

            /// <summary>
            /// Sets the tooltip text for tool.
            /// </summary>
            /// <param name="toolWindow">An <see cref="IWin32Window"/> that represents the window to set the text for.</param>
            /// <param name="text">The tooltip text.</param>
            public void SetText(IWin32Window toolWindow, string text)
            {
                TOOLINFO toolInfo = new TOOLINFO();
                toolInfo.cbSize = Marshal.SizeOf(typeof (TOOLINFO));
                toolInfo.hwnd = toolWindow.Handle;
                toolInfo.uId = toolWindow.Handle;
                toolInfo.lpszText = text;

                UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), TTM_UPDATETIPTEXT, IntPtr.Zero, ref toolInfo);
            }

            /// <summary>
            /// Sets the title of the tooltip.
            /// </summary>
            /// <param name="title">The tooltip title.</param>
            public void SetTitle(string title)
            {
                UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), TTM_SETTITLE, IntPtr.Zero, title);
            }

            /// <summary>
            /// Activates or deactivates a tooltip.
            /// </summary>
            /// <param name="toolWindow">An <see cref="IWin32Window"/> that represents the window to activate or deactivate.</param>
            /// <param name="isActive">true to activate the tooltip; otherwise, false.</param>
            public void SetIsActive(IWin32Window toolWindow, bool isActive)
            {
                TOOLINFO toolInfo = new TOOLINFO();
                toolInfo.cbSize = Marshal.SizeOf(typeof (TOOLINFO));
                toolInfo.hwnd = toolWindow.Handle;
                toolInfo.uId = toolWindow.Handle;
                // Passed as wParam: 1 activates tracking, 0 stops it.
                UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), TTM_TRACKACTIVATE, new IntPtr(Convert.ToInt32(isActive)), ref toolInfo);
            }

            /// <summary>
            /// Sets the maximum width for a tooltip window.
            /// </summary>
            /// <param name="width">The maximum width for a ToolTip window.</param>
            public void SetMaximumWidth(int width)
            {
                // Setting a maximum width lets the tip break lines in its text. Using the largest
                // trackable window width avoids wrapping long lines early.
                UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), TTM_SETMAXTIPWIDTH, IntPtr.Zero, width);
            }

            /// <summary>
            /// Destroys the tooltip handle.
            /// </summary>
            public void DestroyHandle()
            {
                // The window is destroyed through user32 and the handle then released, because
                // Mono's WinForms cannot destroy a native window that no control owns.
                UnsafeNativeMethods.DestroyWindow(new HandleRef(this, Handle));
                internalWindow.ReleaseHandle();
            }
            /// <summary>
            /// Releases the unmanaged resources used by the window and optionally releases the managed resources.
            /// </summary>
            public void Dispose()
            {
                // Does nothing when no handle exists, so repeated calls are harmless.
                if (IsHandleCreated)
                {
                    DestroyHandle();
                }
            }

            /// <summary>
            /// A left or right click on the balloon closes it. WM_CLOSE comes back through this
            /// method to default handling. The click itself is not passed on.
            /// </summary>
            private void WndProc(ref Message m)
            {
                switch (m.Msg)
                {
                    case WM_LBUTTONDOWN:
                    case WM_RBUTTONDOWN:
                        UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), WM_CLOSE, IntPtr.Zero, null);
                        break;

                    default:
                        internalWindow.DefWndProc(ref m);
                        break;
                }
            }

            #endregion

            #endregion
        }

        #endregion

        #region Fields

        /// <summary>
        /// The control is fixed for this object's lifetime. topLevelControl follows its current
        /// top-level control only while the window exists.
        /// </summary>
        private readonly Control control;
        private Control topLevelControl;
        private Point location;
        private string text = String.Empty;
        private string title = String.Empty;
        private Color foreColor = SystemColors.InfoText;
        private Color backColor = SystemColors.Info;
        private readonly BalloonToolTipWindow window = new BalloonToolTipWindow();

        #endregion

        #region Constructors

        public BalloonToolTipInternal(Control control)
        {
            this.control = control;
        } 

        #endregion

        #region Properties

        /// <summary>
        /// Gets the <see cref="Control"/> associated with the tooltip.
        /// </summary>
        /// <value>The <see cref="Control"/> associated with the tooltip.</value>
        public Control Control
        {
            get { return control; }
        }

        #region Title

        /// <summary>
        /// Gets or sets the title of the tooltip.
        /// </summary>
        /// <value>The tooltip title. The default is <see cref="String.Empty"/>.</value>
        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                // The value is always stored. Until the window exists, CreateWindow applies it
                // later.
                if (!IsWindowCreated)
                {
                    return;
                }

                // Refresh redraws the tip so the new title shows at once.
                window.SetTitle(value);
                window.Refresh();
            }
        }

        #endregion

        #region Text

        /// <summary>
        /// Gets or sets the tooltip text.
        /// </summary>
        /// <value>The tooltip text. The default is <see cref="String.Empty"/>.</value>
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                if (!IsWindowCreated)
                {
                    return;
                }

                // The text is also passed when Show adds the tool. CreateWindow does not apply it.
                window.SetText(control, value);
            }
        }

        #endregion

        #region ForeColor

        /// <summary>
        /// Gets or sets the foreground color of the tooltip window.
        /// </summary>
        /// <value>The foreground color of the tooltip window. The default is <see cref="SystemColors.InfoText"/>.</value>
        /// <returns>A <see cref="Color"/> that represents the foreground color of the tooltip window. The default is the value defined by the current system settings.</returns>
        public Color ForeColor
        {
            get { return foreColor; }
            set
            {
                foreColor = value;
                if (!IsWindowCreated)
                {
                    return;
                }

                window.SetForeColor(value);
            }
        }

        #endregion

        #region BackColor

        /// <summary>
        /// Gets or sets the background color for the tooltip window.
        /// </summary>
        /// <value>The background color for the tooltip window. The default is <see cref="SystemColors.Info"/>.</value>
        /// <returns>A <see cref="Color"/> that represents the background color of the tooltip window. The default is the value defined by the current system settings.</returns>
        public Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                if (!IsWindowCreated)
                {
                    return;
                }

                window.SetBackColor(value);
            }
        }

        #endregion

        #region Location

        /// <summary>
        /// Gets or sets the location of the tooltip (relative to associated control).
        /// </summary>
        /// <value>The tooltip location.</value>
        public Point Location
        {
            get { return location; }
            set
            {
                location = value;
                if (!IsWindowCreated)
                {
                    return;
                }

                window.SetLocation(control, value);
            }
        }

        #endregion

        #region IsWindowCreated

        /// <summary>
        /// Gets a value indicating whether the tooltip window has been created.
        /// </summary>
        /// <value>True if the tooltip window has been created; otherwise, false.</value>
        private bool IsWindowCreated
        {
            get { return window.IsHandleCreated; }
        }

        #endregion

        #endregion

        #region Methods

        #region Interface IDisposable

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="BalloonToolTipInternal"/> and optionally releases the managed resources.
        /// </summary>
        public void Dispose()
        {
            DestroyWindow();
        }

        #endregion

        #region Events

        /// <summary>
        /// When the top-level control gets a new parent, the handlers move to the control's new
        /// top-level control, which may be null.
        /// </summary>
        private void HandleTopLevelControlParentChanged(object sender, EventArgs e)
        {
            RemoveTopLevelControlEventHandlers();
            topLevelControl = control.TopLevelControl;
            AddTopLevelControlEventHandlers();
        }

        #region HandleTopLevelControl

        /// <summary>
        /// The tooltip's parent handle was replaced, so the tooltip is rebuilt under the new one.
        /// It stays hidden until Show is called again, because RecreateWindow neither adds the tool
        /// nor activates it.
        /// </summary>
        private void HandleTopLevelControlHandleCreated(object sender, EventArgs e)
        {
            RecreateWindow();
        }

        /// <summary>
        /// The tooltip is destroyed together with its parent window.
        /// </summary>
        private void HandleTopLevelControlHandleDestroyed(object sender, EventArgs e)
        {
            DestroyWindow();
        }

        #endregion

        #endregion

        #region Instance

        /// <summary>
        /// Hides the tooltip.
        /// </summary>
        public void Hide()
        {
            // Only stops tracking and removes the tool. The native window stays, and Show adds the
            // tool again.
            if (!IsWindowCreated)
            {
                return;
            }

            window.SetIsActive(control, false);
            window.RemoveTool(control);
        }

        /// <summary>
        /// Shows the tooltip.
        /// </summary>
        public void Show()
        {
            if (!IsWindowCreated)
            {
                CreateWindow();
            }

            // Reading control.Handle creates the control's handle if needed.
            IntPtr topWindow = UnsafeNativeMethods.GetAncestor(new HandleRef(control, control.Handle), GetAncestor_gaFlags.GA_ROOT);
            IntPtr activeWindow = UnsafeNativeMethods.GetActiveWindow();
            // The tip is shown only when the control's root window is the active window. Otherwise
            // Show returns with the window created but nothing shown.
            if (topWindow != activeWindow)
            {
                return;
            }
            
            // The tool is added once per window with the current text. After Hide removed it, it
            // is added again.
            if (!window.HasTool(control))
            {
                window.AddTool(control, text);
            }

            // The position is set before activation so the tip appears at the right place.
            window.SetLocation(control, location);
            window.SetIsActive(control, true);
        }

        #region Private

        #region AddedHandlers

        private void AddTopLevelControlEventHandlers()
        {
            if (topLevelControl == null)
            {
                return;
            }

            topLevelControl.HandleCreated += HandleTopLevelControlHandleCreated;
            topLevelControl.HandleDestroyed += HandleTopLevelControlHandleDestroyed;
            topLevelControl.ParentChanged += HandleTopLevelControlParentChanged;
        }

        private void RemoveTopLevelControlEventHandlers()
        {
            if (topLevelControl == null)
            {
                return;
            }

            topLevelControl.HandleCreated -= HandleTopLevelControlHandleCreated;
            topLevelControl.HandleDestroyed -= HandleTopLevelControlHandleDestroyed;
            topLevelControl.ParentChanged -= HandleTopLevelControlParentChanged;
        }

        #endregion

        #region WindowHandle

        private void CreateWindow()
        {
            if (IsWindowCreated)
            {
                return;
            }

            // A click on the balloon closes its window without DestroyWindow below, so the handlers
            // of that window may still be attached.
            RemoveTopLevelControlEventHandlers();
            topLevelControl = control.TopLevelControl;
            if (topLevelControl != null)
            {
                // Forces the top-level control's handle to exist, so it can serve as the tooltip's
                // parent.
                topLevelControl.CreateControl();
            }

            // Handlers are attached before the handle is created, so a later destroy or recreate
            // of the parent is always seen.
            AddTopLevelControlEventHandlers();

            window.CreateHandle(topLevelControl);
            window.SetMaximumWidth(SystemInformation.MaxWindowTrackSize.Width);
            window.SetLocation(control, location);
            window.SetTitle(title);
            window.SetBackColor(backColor);
            window.SetForeColor(foreColor);
        }

        private void DestroyWindow()
        {
            // Handlers are removed first, so no parent event reaches a window that is being
            // destroyed, and also when a click has already closed the window.
            RemoveTopLevelControlEventHandlers();
            topLevelControl = null;
            if (!IsWindowCreated)
            {
                return;
            }

            window.DestroyHandle();
        }

        private void RecreateWindow()
        {
            DestroyWindow();
            CreateWindow();
        }

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
