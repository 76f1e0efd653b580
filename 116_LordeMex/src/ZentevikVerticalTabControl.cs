/*
 * Implements a user control that lists pages as a vertical column of status tabs on the left and
 * shows the active page's control on the right, under a header that paints the page's long name.
 * Pages are plain objects that raise events whenever a property or their control changes.
 * PageCollection subscribes to each page it holds and re-raises those events alongside its own
 * add, remove and clear events. The control listens only to the collection, keeping a dictionary
 * from page to tab so each event can update the matching tab, swap controls in the content panel
 * or change the active page. Selection flows from a tab click or the ActivePage setter into
 * ActivatePage, which raises ActivePageChanged when the active page changes and events are not
 * suspended.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Utility;

namespace LordeMex
{
    public class ZentevikVerticalTabControl : UserControl
    {
        /// <summary>
        /// Event data naming the page whose properties changed; also used for added, removed and
        /// newly active pages.
        /// </summary>
        public class PageChangedEventArgs : EventArgs
        {
            public Page Page { get; set; }
        }

        /// <summary>
        /// Event data for a control swap on a page; when only the dock style changed, OldControl
        /// and NewControl are the same instance.
        /// </summary>
        public class PageControlChangedEventArgs : EventArgs
        {
            public Page Page { get; set; }
            public Control OldControl { get; set; }
            public Control NewControl { get; set; }
        }

        /// <summary>
        /// Data holder for one tab: display names, status fields, progress and the control shown
        /// while the page is active. After Dispose, every property getter and setter throws
        /// ObjectDisposedException, and every setter raises an event even when the new value equals
        /// the old one.
        /// </summary>
        public class Page : IDisposable
        {
            private string _longName;
            private string _shortName;
            private string _uniqueId;
            private bool _modified;
            private ZentevikStatusTab.TabStatus _status;
            private ZentevikStatusTab.TabAction _action;
            private string _statusMessage;
            private int _progress;
            private bool _progressStarted;
            private Control _control;
            private DockStyle _controlDockStyle;

            /// <summary>
            /// Pages fill the content panel unless a different dock style is assigned.
            /// </summary>
            public Page()
            {
                _controlDockStyle = DockStyle.Fill;
            }

            public event EventHandler<PageChangedEventArgs> PageChanged;
            public event EventHandler<PageControlChangedEventArgs> PageControlChanged;

            public bool IsDisposed { get; private set; }

            public string UniqueId
            {
                get
                {
                    CheckDisposedStatus();
                    return _uniqueId;
                }
                set
                {
                    CheckDisposedStatus();
                    _uniqueId = value;
                    // The owning collection forwards this, so the matching tab is refreshed from
                    // all fields, not just this one.
                    InvokePageChanged();
                }
            }

            public string LongName
            {
                get
                {
                    CheckDisposedStatus();
                    return _longName;
                }
                set
                {
                    CheckDisposedStatus();
                    _longName = value;
                    InvokePageChanged();
                }
            }

            public string ShortName
            {
                get
                {
                    CheckDisposedStatus();
                    return _shortName;
                }
                set
                {
                    CheckDisposedStatus();
                    _shortName = value;
                    InvokePageChanged();
                }
            }

            public bool Modified
            {
                get
                {
                    CheckDisposedStatus();
                    return _modified;
                }
                set
                {
                    CheckDisposedStatus();
                    _modified = value;
                    InvokePageChanged();
                }
            }

            public ZentevikStatusTab.TabStatus Status
            {
                get
                {
                    CheckDisposedStatus();
                    return _status;
                }
                set
                {
                    CheckDisposedStatus();
                    _status = value;
                    InvokePageChanged();
                }
            }

            public ZentevikStatusTab.TabAction Action
            {
                get
                {
                    CheckDisposedStatus();
                    return _action;
                }
                set
                {
                    CheckDisposedStatus();
                    _action = value;
                    InvokePageChanged();
                }
            }

            public string StatusMessage
            {
                get
                {
                    CheckDisposedStatus();
                    return _statusMessage;
                }
                set
                {
                    CheckDisposedStatus();
                    _statusMessage = value;
                    InvokePageChanged();
                }
            }

            public int Progress
            {
                get
                {
                    CheckDisposedStatus();
                    return _progress;
                }
                set
                {
                    CheckDisposedStatus();
                    // The value is passed through Validation.Clip with bounds 0 and 100 before it
                    // is stored and copied to the tab.
                    _progress = Validation.Clip(value, 0, 100);
                    InvokePageChanged();
                }
            }

            public bool ProgressStarted
            {
                get
                {
                    CheckDisposedStatus();
                    return _progressStarted;
                }
                set
                {
                    CheckDisposedStatus();
                    _progressStarted = value;
                    InvokePageChanged();
                }
            }

            public Control Control
            {
                get
                {
                    CheckDisposedStatus();
                    return _control;
                }
                set
                {
                    CheckDisposedStatus();
                    var oldControl = _control;
                    _control = value;
                    // The previous control is passed along so the owner can take it out of the
                    // content panel before adding the new one.
                    InvokePageControlChanged(oldControl, _control);
                }
            }

            public DockStyle ControlDockStyle
            {
                get
                {
                    CheckDisposedStatus();
                    return _controlDockStyle;
                }
                set
                {
                    CheckDisposedStatus();
                    _controlDockStyle = value;
                    // Reports the current control as both old and new, so the owner removes it and
                    // re-adds it with the new dock style applied.
                    InvokePageControlChanged(_control, _control);
                }
            }

            /// <summary>
            /// Disposes the page's control before marking the page disposed; from then on every
            /// property access throws.
            /// </summary>
            public void Dispose()
            {
                _control?.Dispose();
                IsDisposed = true;
            }

            public void DisposeControls()
            {
                _control.Dispose();
            }

            private void CheckDisposedStatus()
            {
                if (IsDisposed)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }
            }

            private void InvokePageChanged()
            {
                PageChanged?.Invoke(this, new PageChangedEventArgs { Page = this });
            }

            private void InvokePageControlChanged(Control oldControl, Control newControl)
            {
                PageControlChanged?.Invoke(this, new PageControlChangedEventArgs { Page = this, OldControl = oldControl, NewControl = newControl });
            }
        }

        /// <summary>
        /// Holds pages under a lock on the list and forwards each held page's events. Every event
        /// is raised after the lock is released, so subscribers run without holding it.
        /// </summary>
        public class PageCollection
        {
            private readonly List<Page> _pages = new List<Page>();

            public event EventHandler<PageChangedEventArgs> PageAdded;
            public event EventHandler<PageChangedEventArgs> PageRemoved;
            public event EventHandler<PageChangedEventArgs> PageChanged;
            public event EventHandler<PageControlChangedEventArgs> PageControlChanged;
            public event EventHandler<EventArgs> PageCollectionCleared;

            public Page this[int i]
            {
                get
                {
                    lock (_pages)
                    {
                        return _pages[i];
                    }
                }
            }

            /// <summary>
            /// Handlers are attached before the page is appended, and PageAdded fires after, so a
            /// subscriber calling Count sees the new page included.
            /// </summary>
            public void Add(Page page)
            {
                lock (_pages)
                {
                    page.PageChanged += OnPageChanged;
                    page.PageControlChanged += OnPageControlChanged;
                    _pages.Add(page);
                }
                InvokePageAdded(page);
            }

            /// <summary>
            /// Detaches the forwarding handlers so later edits to a removed page no longer reach
            /// subscribers.
            /// </summary>
            public void Remove(Page page)
            {
                lock (_pages)
                {
                    page.PageChanged -= OnPageChanged;
                    page.PageControlChanged -= OnPageControlChanged;
                    _pages.Remove(page);
                }
                InvokePageRemoved(page);
            }

            public int Count()
            {
                lock (_pages)
                {
                    return _pages.Count;
                }
            }

            /// <summary>
            /// Raises a single PageCollectionCleared rather than PageRemoved for each page, and
            /// does not dispose the pages.
            /// </summary>
            public void Clear()
            {
                lock (_pages)
                {
                    foreach (var page in _pages)
                    {
                        page.PageChanged -= OnPageChanged;
                        page.PageControlChanged -= OnPageControlChanged;
                    }
                    _pages.Clear();
                }
                InvokePageCollectionCleared();
            }

            private void OnPageChanged(object sender, PageChangedEventArgs e)
            {
                // The sender, not e.Page, is forwarded; both refer to the same page because Page
                // raises with itself as sender.
                InvokePageChanged((Page)sender);
            }

            private void OnPageControlChanged(object sender, PageControlChangedEventArgs e)
            {
                InvokePageControlChanged((Page)sender, e.OldControl, e.NewControl);
            }

            private void InvokePageAdded(Page page)
            {
                PageAdded?.Invoke(this, new PageChangedEventArgs { Page = page });
            }

            private void InvokePageRemoved(Page page)
            {
                PageRemoved?.Invoke(this, new PageChangedEventArgs { Page = page });
            }

            private void InvokePageChanged(Page page)
            {
                PageChanged?.Invoke(this, new PageChangedEventArgs { Page = page });
            }

            private void InvokePageControlChanged(Page page, Control oldControl, Control newControl)
            {
                PageControlChanged?.Invoke(this, new PageControlChangedEventArgs { Page = page, OldControl = oldControl, NewControl = newControl });
            }

            private void InvokePageCollectionCleared()
            {
                PageCollectionCleared?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Pixel height given to each status tab.
        /// </summary>
        private const int TAB_HEIGHT = 23;
        /// <summary>
        /// Space kept free on each side of the header text; the usable text width is the header
        /// width minus twice this.
        /// </summary>
        private const int HEADER_PANEL_MARGIN_HORIZONTAL = 10;
        /// <summary>
        /// Marker handed to the truncation helper as a suffix when the active page is modified.
        /// </summary>
        private const string HEADER_PANEL_MODIFIED_SUFFIX = "*";

        private readonly PageCollection _pageCollection;
        /// <summary>
        /// Maps each page in the collection to its tab; every read and write happens under a lock
        /// on this dictionary.
        /// </summary>
        private readonly Dictionary<Page, ZentevikStatusTab> _statusTabs;

        private bool _enabled;
        private Page _activePage;
        /// <summary>
        /// Gates only ActivePageChanged; page switching still happens while this is false.
        /// </summary>
        private bool _fireEvent = true;

        private SplitContainer splitContainer;
        private Panel contentPanel;
        private Panel headerPanel;
        private ZentevikScrollablePanel zentevikScrollablePanel;

        /// <summary>
        /// The collection is created here and subscribed once, so all page-level changes arrive
        /// through its forwarded events.
        /// </summary>
        public ZentevikVerticalTabControl()
        {
            InitializeComponent();

            _enabled = true;

            headerPanel.BackColor = ColorScheme.ZentevikVerticalTabControlColors.HeaderBackground;
            headerPanel.Paint += HeaderPanelOnPaint;

            _statusTabs = new Dictionary<Page, ZentevikStatusTab>();
            _pageCollection = new PageCollection();
            _pageCollection.PageAdded += PageAdded;
            _pageCollection.PageRemoved += PageRemoved;
            _pageCollection.PageChanged += PageChanged;
            _pageCollection.PageControlChanged += PageControlChanged;
            _pageCollection.PageCollectionCleared += PageCollectionCleared;

            _activePage = null;

            // The background colour is applied on Load rather than in the constructor.
            Load += (sender, args) => BackColor = ColorScheme.ZentevikVerticalTabControlColors.Background;
            splitContainer.Paint += SplitContainerOnPaint;
            Resize += OnResize;
            Paint += OnPaint;
        }

        public event EventHandler<PageChangedEventArgs> ActivePageChanged;

        /// <summary>
        /// Hides Control.Enabled: the flag is stored here and applied to the active page's control
        /// through UpdateEnabled, leaving the base Enabled property untouched.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                CheckDisposedStatus();
                return _enabled;
            }
            set
            {
                CheckDisposedStatus();
                _enabled = value;
                // UpdateEnabled is handed to Threading.ExecuteAction together with this control
                // rather than called directly.
                Threading.ExecuteAction(UpdateEnabled, this);
            }
        }

        public PageCollection Pages
        {
            get
            {
                CheckDisposedStatus();
                return _pageCollection;
            }
        }

        public Page ActivePage
        {
            get
            {
                CheckDisposedStatus();
                return _activePage;
            }
            set
            {
                CheckDisposedStatus();
                // ActivatePage ignores null, so assigning null leaves the current page active.
                Threading.ExecuteAction(() => ActivatePage(value), this);
            }
        }

        public bool TabBarResizable
        {
            get
            {
                CheckDisposedStatus();
                // The tab bar counts as resizable whenever the splitter between the tab list and
                // the content side is not fixed.
                return !splitContainer.IsSplitterFixed;
            }
            set
            {
                CheckDisposedStatus();
                splitContainer.IsSplitterFixed = !value;
            }
        }

        /// <summary>
        /// Pair with Resume; while suspended, page activation still updates tabs and visibility but
        /// raises no ActivePageChanged.
        /// </summary>
        public void Suspend()
        {
            _fireEvent = false;
        }

        public void Resume()
        {
            _fireEvent = true;
        }

        public void EnablezentevikScrollablePanel(bool value)
        {
            zentevikScrollablePanel.Enabled = value;
        }

        /// <summary>
        /// Uses Control.IsDisposed, so members throw once the user control itself has been
        /// disposed.
        /// </summary>
        private void CheckDisposedStatus()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Repainting this control also invalidates the split container and header, so their custom
        /// paint handlers run again.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs paintEventArgs)
        {
            splitContainer.Invalidate();
            headerPanel.Invalidate();
        }

        /// <summary>
        /// A resize changes the header width, so the header text must be re-centred and
        /// re-truncated.
        /// </summary>
        private void OnResize(object sender, EventArgs eventArgs)
        {
            splitContainer.Invalidate();
            headerPanel.Invalidate();
        }

        /// <summary>
        /// Paints the split container's own surface. A band as tall as the header uses the header
        /// colour and the rest uses the active-tab colour, for example a 335-pixel clip gives a
        /// 28-pixel band and 307 pixels below it. Clips no taller than the header are filled
        /// entirely with the header colour.
        /// </summary>
        private void SplitContainerOnPaint(object sender, PaintEventArgs e)
        {
            var rendererGraphics = e.Graphics;
            using (Brush backgroundBrush = new SolidBrush(ColorScheme.ZentevikVerticalTabControlColors.HeaderBackground))
            using (Brush activeBackgroundBrush = new SolidBrush(ColorScheme.ZentevikStatusTabColors.ActiveBackground))
            {
                if (e.ClipRectangle.Height > headerPanel.Height)
                {
                    rendererGraphics.FillRectangle(backgroundBrush, e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.Width, headerPanel.Height);
                    rendererGraphics.FillRectangle(activeBackgroundBrush, e.ClipRectangle.X, e.ClipRectangle.Y + headerPanel.Height, e.ClipRectangle.Width, e.ClipRectangle.Height - headerPanel.Height);
                }
                else
                {
                    rendererGraphics.FillRectangle(backgroundBrush, e.ClipRectangle);
                }
            }
        }

        /// <summary>
        /// Copies every display field of the changed page onto its tab. The short name serves as
        /// both tab name and label, while the long name appears only in the header.
        /// </summary>
        private void PageChanged(object sender, PageChangedEventArgs e)
        {
            var page = e.Page;

            ZentevikStatusTab tab;
            lock (_statusTabs)
            {
                tab = _statusTabs[page];
            }

            tab.Name = page.ShortName;
            tab.Label = page.ShortName;
            tab.Status = page.Status;
            tab.Action = page.Action;
            tab.StatusMessage = page.StatusMessage;
            tab.Modified = page.Modified;
            tab.Progress = page.Progress;

            // The marquee is started or stopped on every page change, not only when
            // ProgressStarted flips.
            if (page.ProgressStarted)
            {
                tab.ProgressMarqueeStart();
            }
            else
            {
                tab.ProgressMarqueeStop();
            }

            // Only the active page's name and modified flag are painted in the header, so other
            // pages do not trigger a header repaint.
            if (page == _activePage)
            {
                headerPanel.Invalidate();
            }
        }

        /// <summary>
        /// Swaps the page's control in the content panel. A new control is shown only if its page
        /// is active, so replacing a background page's control keeps it hidden.
        /// </summary>
        private void PageControlChanged(object sender, PageControlChangedEventArgs e)
        {
            var page = e.Page;
            var oldControl = e.OldControl;
            var newControl = e.NewControl;

            if (oldControl != null)
            {
                contentPanel.Controls.Remove(oldControl);
            }

            if (newControl != null)
            {
                newControl.Dock = page.ControlDockStyle;
                newControl.Visible = _activePage == page;
                contentPanel.Controls.Add(newControl);
            }
        }

        /// <summary>
        /// Builds an inactive tab from the page's fields, registers it, and places the page's
        /// control hidden in the content panel.
        /// </summary>
        private void PageAdded(object sender, PageChangedEventArgs e)
        {
            var page = e.Page;

            var tab = new ZentevikStatusTab
            {
                Name = page.ShortName,
                Label = page.ShortName,
                Status = page.Status,
                Action = page.Action,
                StatusMessage = page.StatusMessage,
                Modified = page.Modified,
                Active = false,
                Progress = page.Progress,
            };

            tab.Click += StatusTabOnClick;
            tab.Height = TAB_HEIGHT;

            zentevikScrollablePanel.AddControl(tab);
            lock (_statusTabs)
            {
                _statusTabs.Add(page, tab);
            }

            if (page.Control != null && page.Control.IsDisposed)
            {
                lock (_statusTabs)
                {
                    page.Control = null;

                    StatusTabOnClick(_statusTabs.First().Value, null);
                }
            }

            var control = page.Control;
            if (control != null)
            {
                control.Dock = page.ControlDockStyle;
                control.Visible = false;
                contentPanel.Controls.Add(control);
            }

            // Count includes the page just added, so a value of 1 means the collection was empty
            // and this page becomes active automatically.
            if (_pageCollection.Count() == 1)
            {
                ActivatePage(page);
            }
        }

        /// <summary>
        /// Removes the page's tab and control, then activates the first remaining page. When none
        /// remain, _activePage is cleared and the header repainted.
        /// </summary>
        private void PageRemoved(object sender, PageChangedEventArgs e)
        {
            var page = e.Page;

            lock (_statusTabs)
            {
                var tab = _statusTabs[page];

                if (tab == null)
                {
                    return;
                }

                tab.Click -= StatusTabOnClick;
                zentevikScrollablePanel.RemoveControl(tab);
                _statusTabs.Remove(page);
            }

            var pageControl = page.Control;
            if (pageControl != null)
            {
                contentPanel.Controls.Remove(pageControl);
            }

            if (_pageCollection.Count() > 0)
            {
                ActivatePage(_pageCollection[0]);
            }
            else
            {
                _activePage = null;
                headerPanel.Invalidate();
            }
        }

        /// <summary>
        /// Tears down every tab at once, stopping each marquee and detaching its click handler,
        /// then empties the content panel. ActivePageChanged is not raised.
        /// </summary>
        private void PageCollectionCleared(object sender, EventArgs eventArgs)
        {
            zentevikScrollablePanel.ClearControls();
            lock (_statusTabs)
            {
                foreach (var entry in _statusTabs)
                {
                    entry.Value.Click -= StatusTabOnClick;
                    entry.Value.ProgressMarqueeStop();
                }

                _statusTabs.Clear();
            }

            contentPanel.Controls.Clear();

            _activePage = null;
            headerPanel.Invalidate();
        }

        /// <summary>
        /// Draws the active page's long name centred in the header and draws nothing when no page
        /// is active.
        /// </summary>
        private void HeaderPanelOnPaint(object sender, PaintEventArgs e)
        {
            var rendererGraphics = e.Graphics;

            if (_activePage != null)
            {
                // With the designer width of 370 pixels, the name may use 370 - 2 * 10 = 350
                // pixels.
                var maxNameSize = headerPanel.Width - HEADER_PANEL_MARGIN_HORIZONTAL * 2;
                var modifiedSuffix = _activePage.Modified ? HEADER_PANEL_MODIFIED_SUFFIX : string.Empty;

                var pageName = Utility.String.Truncate(_activePage.LongName, rendererGraphics, ColorScheme.ZentevikVerticalTabControlColors.HeaderFont, maxNameSize, modifiedSuffix);
                var pageNameSize = rendererGraphics.MeasureString(pageName, ColorScheme.ZentevikVerticalTabControlColors.HeaderFont);

                using (Brush fontBrush = new SolidBrush(ColorScheme.ZentevikVerticalTabControlColors.HeaderForeground))
                {
                    // Centring subtracts half the measured text size from the panel's midpoint.
                    // For example, 120 by 14 pixels of text in a 370 by 28 panel is drawn at x =
                    // 185 - 60 = 125 and y = 14 - 7 = 7.
                    rendererGraphics.DrawString(pageName, ColorScheme.ZentevikVerticalTabControlColors.HeaderFont, fontBrush, (int)((headerPanel.Width / 2.0) - (pageNameSize.Width / 2.0)), (int)((headerPanel.Height / 2.0) - (pageNameSize.Height / 2.0)));
                }
            }
        }

        /// <summary>
        /// Finds the page by a reverse lookup on the dictionary values. A tab not in the dictionary
        /// yields a null key, which ActivatePage ignores.
        /// </summary>
        private void StatusTabOnClick(object sender, EventArgs eventArgs)
        {
            var senderTab = (ZentevikStatusTab)sender;

            Page page;
            lock (_statusTabs)
            {
                page = _statusTabs.SingleOrDefault(x => x.Value == senderTab).Key;
            }

            ActivatePage(page);
        }

        /// <summary>
        /// Reads ActivePage and Enabled through their checked getters, so it throws once this
        /// control is disposed.
        /// </summary>
        private void UpdateEnabled()
        {
            EnablezentevikScrollablePanel(true);

            if (ActivePage?.Control != null)
            {
                ActivePage.Control.Enabled = Enabled;
            }
        }

        /// <summary>
        /// Marks only the requested page's tab as active and shows only its control, hiding every
        /// other page's control. If the page has no tab in the dictionary, _activePage stays as it
        /// was and no event fires.
        /// </summary>
        private void ActivatePage(Page pageToActivate)
        {
            var oldActivePage = _activePage;

            if (pageToActivate == null)
            {
                return;
            }

            lock (_statusTabs)
            {
                foreach (var entry in _statusTabs)
                {
                    var page = entry.Key;
                    var tab = entry.Value;

                    if (page == pageToActivate)
                    {
                        tab.Active = true;
                        if (page.Control != null && !page.Control.IsDisposed)
                        {
                            page.Control.Visible = true;
                            // Lets the content panel scroll whenever it is smaller than the shown
                            // control's minimum size.
                            contentPanel.AutoScrollMinSize = page.Control.MinimumSize;
                        }
                        _activePage = page;
                    }
                    else
                    {
                        tab.Active = false;
                        if (page.Control != null)
                        {
                            page.Control.Visible = false;
                        }
                    }
                }
            }

            // The header repaints even when the same page is re-selected.
            headerPanel.Invalidate();

            // ActivePageChanged fires only when the active page actually changed; re-selecting the
            // current page just re-enables the tab list.
            if (oldActivePage != _activePage)
            {
                if (oldActivePage != null)
                {
                    if (oldActivePage.Control != null)
                    {
                        oldActivePage.DisposeControls();
                        oldActivePage = null;
                    }
                }
                InvokeActivePageChanged();
            }
            else
            {
                EnablezentevikScrollablePanel(true);
            }
        }

        /// <summary>
        /// Sends the new active page, which can be null only if it was cleared before a later
        /// activation.
        /// </summary>
        private void InvokeActivePageChanged()
        {
            if (ActivePageChanged != null && _fireEvent)
            {
                ActivePageChanged(this, new PageChangedEventArgs { Page = _activePage });
            }
        }

        /// <summary>
        /// Lays out a split container whose fixed-width left panel holds the scrollable tab list.
        /// The right panel holds a 28-pixel header above an auto-scrolling white content panel, and
        /// both start at y = 28 so the tab list lines up with the content.
        /// </summary>
        private void InitializeComponent()
        {
            splitContainer = new SplitContainer();
            zentevikScrollablePanel = new ZentevikScrollablePanel();
            headerPanel = new Panel();
            contentPanel = new Panel();
            ((ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            SuspendLayout();

            splitContainer.Dock = DockStyle.Fill;
            splitContainer.FixedPanel = FixedPanel.Panel1;
            splitContainer.Location = new Point(0, 0);
            splitContainer.Name = "splitContainer";
            splitContainer.Panel1.Controls.Add(zentevikScrollablePanel);
            splitContainer.Panel2.Controls.Add(headerPanel);
            splitContainer.Panel2.Controls.Add(contentPanel);
            splitContainer.Size = new Size(509, 335);
            splitContainer.SplitterDistance = 165;
            splitContainer.TabIndex = 0;

            zentevikScrollablePanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            zentevikScrollablePanel.BackColor = Color.FromArgb(225, 225, 225);
            zentevikScrollablePanel.Location = new Point(0, 28);
            zentevikScrollablePanel.Name = "zentevikScrollablePanel";
            zentevikScrollablePanel.Size = new Size(165, 307);
            zentevikScrollablePanel.TabIndex = 0;

            headerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            headerPanel.Location = new Point(0, 0);
            headerPanel.Name = "headerPanel";
            headerPanel.Size = new Size(370, 28);
            headerPanel.TabIndex = 0;

            contentPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            contentPanel.AutoScroll = true;
            contentPanel.BackColor = Color.White;
            contentPanel.Location = new Point(0, 28);
            contentPanel.Name = "contentPanel";
            contentPanel.Size = new Size(340, 307);
            contentPanel.TabIndex = 0;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainer);
            Name = "ZentevikVerticalTabControl";
            Size = new Size(509, 335);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
