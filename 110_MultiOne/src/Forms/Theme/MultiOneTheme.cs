/*
 * Builds a docking theme for the WinFormsUI DockPanel library by subclassing ThemeBase. The
 * constructor first fills Skin from the static MultiOneColorScheme colors, then calls Apply with a
 * newly created DockPanel, whose default theme supplies the factories this theme does not replace.
 * Apply installs three nested factories that return the MultiOne caption, tab strip and auto-hide
 * strip controls, and sets a narrower splitter. GetSquareTab is a static drawing helper for an
 * open, three-sided tab outline.
 */
using System;
using MultiOne.Forms.Theme.Docking;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MultiOne.Forms.Theme
{
    public class MultiOneTheme : ThemeBase
    {
        public MultiOneTheme()
        {
            Skin = CreateZentevikColorSkin();
            // The fresh panel is only a source of default factories; Apply reads its
            // Theme.Extender before this theme's extender is filled.
            Apply(new DockPanel());
        }

        #region Drawing Method

        //Return a GraphicsPath of a 3-edge tab in the specified direction
        public static GraphicsPath GetSquareTab(GraphicsPath graphicsPath, Rectangle rect, bool upCorner)
        {
            if (graphicsPath == null)
            {
                // With no path supplied, a new one is created and the caller owns it.
                graphicsPath = new GraphicsPath();
            }
            else
            {
                // Reset drops the figures from an earlier call, so the lines below are never
                // appended to an old outline.
                graphicsPath.Reset();
            }
            // For rect (0,0,10,5), upCorner draws (0,5)-(0,0), (0,0)-(10,0), (10,0)-(10,5): left,
            // top and right edges, open at the bottom. Right and Bottom are X+Width and Y+Height,
            // one past the last covered pixel.
            if (upCorner)
            {
                graphicsPath.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Top);
                graphicsPath.AddLine(rect.Left, rect.Top, rect.Right, rect.Top);
                graphicsPath.AddLine(rect.Right, rect.Top, rect.Right, rect.Bottom);
            }
            else
            {
                // With the same rect this draws (10,0)-(10,5), (10,5)-(0,5), (0,5)-(0,0): right,
                // bottom and left edges, open at the top. No CloseFigure is called in either
                // branch, so stroking leaves the fourth edge undrawn.
                graphicsPath.AddLine(rect.Right, rect.Top, rect.Right, rect.Bottom);
                graphicsPath.AddLine(rect.Right, rect.Bottom, rect.Left, rect.Bottom);
                graphicsPath.AddLine(rect.Left, rect.Bottom, rect.Left, rect.Top);
            }

            return graphicsPath;
        }

        #endregion Drawing Method

        #region Create Color Skin

        /// <summary>
        /// Tool-window and document strips read the same scheme members, so a change to
        /// ActiveTabGradient or InactiveTabGradient colors affects both. Only tool windows get
        /// caption gradients here, and neither inactive tab gradient sets LinearGradientMode,
        /// leaving the skin's own value.
        /// </summary>
        private DockPanelSkin CreateZentevikColorSkin()
        {
            DockPanelSkin skin = new DockPanelSkin();
            skin.DockPaneStripSkin.ToolWindowGradient.ActiveCaptionGradient.EndColor = MultiOneColorScheme.ActiveCaptionGradientEndColor;
            skin.DockPaneStripSkin.ToolWindowGradient.ActiveCaptionGradient.StartColor = MultiOneColorScheme.ActiveCaptionGradientStartColor;
            skin.DockPaneStripSkin.ToolWindowGradient.ActiveCaptionGradient.TextColor = MultiOneColorScheme.ActiveCaptionGradientTextColor;
            skin.DockPaneStripSkin.ToolWindowGradient.InactiveCaptionGradient.EndColor = MultiOneColorScheme.InactiveCaptionGradientEndColor;
            skin.DockPaneStripSkin.ToolWindowGradient.InactiveCaptionGradient.StartColor = MultiOneColorScheme.InactiveCaptionGradientStartColor;
            skin.DockPaneStripSkin.ToolWindowGradient.InactiveCaptionGradient.TextColor = MultiOneColorScheme.InactiveCaptionGradientTextColor;
            skin.DockPaneStripSkin.ToolWindowGradient.ActiveTabGradient.EndColor = MultiOneColorScheme.ActiveTabGradientEndColor;
            skin.DockPaneStripSkin.ToolWindowGradient.ActiveTabGradient.StartColor = MultiOneColorScheme.ActiveTabGradientStartColor;
            skin.DockPaneStripSkin.ToolWindowGradient.ActiveTabGradient.TextColor = MultiOneColorScheme.ActiveTabGradientTextColor;
            skin.DockPaneStripSkin.ToolWindowGradient.ActiveTabGradient.LinearGradientMode = MultiOneColorScheme.ActiveTabGradientLinearGradientMode;
            skin.DockPaneStripSkin.ToolWindowGradient.InactiveTabGradient.EndColor = MultiOneColorScheme.InactiveTabGradientEndColor;
            skin.DockPaneStripSkin.ToolWindowGradient.InactiveTabGradient.StartColor = MultiOneColorScheme.InactiveTabGradientStartColor;
            skin.DockPaneStripSkin.ToolWindowGradient.InactiveTabGradient.TextColor = MultiOneColorScheme.InactiveTabGradientTextColor;
            skin.DockPaneStripSkin.ToolWindowGradient.DockStripGradient.StartColor = MultiOneColorScheme.DockStripGradientStartColor;
            skin.DockPaneStripSkin.ToolWindowGradient.DockStripGradient.EndColor = MultiOneColorScheme.DockStripGradientEndColor;
            // The auto-hide strip background reuses the dock strip start and end colors, while its
            // tabs have their own Tab* scheme colors.
            skin.AutoHideStripSkin.DockStripGradient.EndColor = MultiOneColorScheme.DockStripGradientEndColor;
            skin.AutoHideStripSkin.DockStripGradient.StartColor = MultiOneColorScheme.DockStripGradientStartColor;
            skin.AutoHideStripSkin.TabGradient.EndColor = MultiOneColorScheme.TabGradientEndColor;
            skin.AutoHideStripSkin.TabGradient.StartColor = MultiOneColorScheme.TabGradientStartColor;
            skin.AutoHideStripSkin.TabGradient.LinearGradientMode = MultiOneColorScheme.TabGradientLinearGradientMode;
            skin.AutoHideStripSkin.TabGradient.TextColor = MultiOneColorScheme.TabGradientTextColor;
            skin.DockPaneStripSkin.DocumentGradient.InactiveTabGradient.EndColor = MultiOneColorScheme.InactiveTabGradientEndColor;
            skin.DockPaneStripSkin.DocumentGradient.InactiveTabGradient.StartColor = MultiOneColorScheme.InactiveTabGradientStartColor;
            skin.DockPaneStripSkin.DocumentGradient.InactiveTabGradient.TextColor = MultiOneColorScheme.InactiveTabGradientTextColor;
            skin.DockPaneStripSkin.DocumentGradient.ActiveTabGradient.EndColor = MultiOneColorScheme.ActiveTabGradientEndColor;
            skin.DockPaneStripSkin.DocumentGradient.ActiveTabGradient.StartColor = MultiOneColorScheme.ActiveTabGradientStartColor;
            skin.DockPaneStripSkin.DocumentGradient.ActiveTabGradient.TextColor = MultiOneColorScheme.ActiveTabGradientTextColor;
            skin.DockPaneStripSkin.DocumentGradient.ActiveTabGradient.LinearGradientMode = MultiOneColorScheme.ActiveTabGradientLinearGradientMode;
            skin.DockPaneStripSkin.DocumentGradient.DockStripGradient.EndColor = MultiOneColorScheme.DockStripGradientEndColor;
            skin.DockPaneStripSkin.DocumentGradient.DockStripGradient.StartColor = MultiOneColorScheme.DockStripGradientStartColor;
            return skin;
        }

        #endregion Create Color Skin

        #region internal class ZentevikDockPaneStripFactory
        /// <summary>
        /// Hands each pane to MultiOneDockPaneStrip; the library calls this factory when it needs a
        /// tab strip for a pane.
        /// </summary>
        private class ZentevikDockPaneStripFactory : DockPanelExtender.IDockPaneStripFactory
        {
            #region IDockPaneStripFactory Members

            public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
            {
                return new MultiOneDockPaneStrip(pane);
            }

            #endregion IDockPaneStripFactory Members
        }
        #endregion internal class ZentevikDockPaneStripFactory

        #region internal class ZentevikAutoHideStripFactory
        /// <summary>
        /// Creates one MultiOneAutoHideStrip per DockPanel rather than per pane.
        /// </summary>
        private class ZentevikAutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            #region IAutoHideStripFactory Members

            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                return new MultiOneAutoHideStrip(panel);
            }

            #endregion IAutoHideStripFactory Members
        }
        #endregion internal class ZentevikAutoHideStripFactory

        #region internal class ZentevikDockPaneCaptionFactory
        /// <summary>
        /// Gives each pane a MultiOneDockPaneCaption as its title bar.
        /// </summary>
        private class ZentevikDockPaneCaptionFactory : DockPanelExtender.IDockPaneCaptionFactory
        {
            #region IDockPaneCaptionFactory Members

            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane)
            {
                return new MultiOneDockPaneCaption(pane);
            }

            #endregion IDockPaneCaptionFactory Members
        }
        #endregion internal class ZentevikDockPaneCaptionFactory

        #region Control Factory

        /// <summary>
        /// Throws ArgumentNullException on a null panel. Installs the custom caption, tab strip and
        /// auto-hide strip drawing; the remaining factories are the library's own, taken from a
        /// panel's default theme.
        /// </summary>
        private void Apply(DockPanel dockPanel)
        {
            if (dockPanel == null)
                throw new ArgumentNullException("dockPanel", "Apply cannot be called with a null argument");

            // Splitters between docked windows are 2 pixels thick under this theme.
            Measures.SplitterSize = 2;
            // defaults is the stock extender of the panel passed in; every factory copied from it
            // keeps the library's standard behaviour.
            DockPanelExtender defaults = dockPanel.Theme.Extender;
            // Only the caption, auto-hide strip and pane strip factories are custom; the lines
            // between them copy library defaults, so their order does not matter.
            Extender.DockPaneCaptionFactory = new ZentevikDockPaneCaptionFactory();
            Extender.AutoHideStripFactory = new ZentevikAutoHideStripFactory();
            // Copies the default auto-hide window factory, so only the strip that draws the
            // auto-hide tabs is custom.
            Extender.AutoHideWindowFactory = defaults.AutoHideWindowFactory;
            Extender.DockPaneStripFactory = new ZentevikDockPaneStripFactory();
            // Splitter controls keep the stock factories; the 2-pixel size set above is their only
            // change.
            Extender.DockPaneSplitterControlFactory = defaults.DockPaneSplitterControlFactory;
            Extender.WindowSplitterControlFactory = defaults.WindowSplitterControlFactory;
            Extender.DockWindowFactory = defaults.DockWindowFactory;
            Extender.DockIndicatorFactory = defaults.DockIndicatorFactory;
            Extender.PaneIndicatorFactory = defaults.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = defaults.PanelIndicatorFactory;
            // Docking windows, the drag indicators and the dock outline all keep the default
            // panel's behaviour.
            Extender.DockOutlineFactory = defaults.DockOutlineFactory;
        }

        #endregion Control Factory
    }
}
