/*
 * Holds one feature's id, names, dock style and master feature handler, and builds the vertical
 * tab control's Page for it as soon as it is constructed. Every constructor ends in the
 * five-argument one, so each instance starts with a page carrying those values. CreateFeatureView
 * can later place a view on that page. Dispose drops the handler and disposes the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FeaturesHandler.MasterFeatureHandler;
using static LordeMex.ZentevikVerticalTabControl;

namespace MultiOne.Forms
{
   public class MultiOneFeatureInfo : IDisposable
   {
      /// <summary>
      /// Set only by the six-argument constructor and null for the others.
      /// </summary>
      private readonly List<string> _actilumeModes;
      private readonly string _featureid;
      private readonly DockStyle _dockStyle;
      private readonly string _shortName;
      private readonly string _longName;
      private Page _featurePage;

      public MultiOneFeatureInfo(string featureId, IMasterFeatureHandler masterFeatureHandler,
                                 DockStyle dockStyle, string shortName, string longName)
      {
         _featureid = featureId;
         MasterFeatureHandler = masterFeatureHandler;
         _dockStyle = dockStyle;
         _shortName = shortName;
         _longName = longName;
         CreateFeaturePage();
      }

      /// <summary>
      /// Docks with Fill and takes both names from the handler's first FeatureInfos entry, so a
      /// null handler or an empty list gives empty names.
      /// </summary>
      public MultiOneFeatureInfo(string featureId, IMasterFeatureHandler masterFeatureHandler):
         this(featureId, masterFeatureHandler, DockStyle.Fill, 
              masterFeatureHandler != null && masterFeatureHandler.FeatureInfos.Any() ? masterFeatureHandler.FeatureInfos.First().Feature.ShortName : String.Empty,
              masterFeatureHandler != null && masterFeatureHandler.FeatureInfos.Any() ? masterFeatureHandler.FeatureInfos.First().Feature.LongName : String.Empty)
      { }

      /// <summary>
      /// The chained constructor runs first, so the page already exists when the modes are stored.
      /// </summary>
      public MultiOneFeatureInfo(string featureId, List<string> actilumeModes, IMasterFeatureHandler masterFeatureHandler, DockStyle dockStyle, string shortName, string longName) : 
         this(featureId, masterFeatureHandler, dockStyle, shortName, longName)
      {
         _actilumeModes = actilumeModes;
      }

      public IMasterFeatureHandler MasterFeatureHandler
      {
         get;
         private set;
      }

      public string LongName
      {
         get
         {
            return _longName;
         }
      }

      public Page FeaturePage
      {
         get
         {
            return _featurePage;
         }
         private set
         {
            _featurePage = value;
         }
      }

      /// <summary>
      /// FeaturePage is null afterwards, so CreateFeatureView must be called before Dispose.
      /// </summary>
      public void Dispose()
      {
         MasterFeatureHandler = null;
         if (FeaturePage != null)
         {
            FeaturePage.Dispose();
            FeaturePage = null;
         }
      }

      /// <summary>
      /// Puts the view of this feature (made for its view model and the current privileges) on
      /// its page; a feature without a view keeps the page as it is.
      /// </summary>
      internal void CreateFeatureView(PrivilegesWrapper.IPrivilegesAdapter privileges)
      {
         System.Windows.Forms.Control view = Features.View.FeatureViewFactory.Create(this, privileges);
         if (view != null)
         {
            FeaturePage.Control = view;
         }
      }

      /// <summary>
      /// Replaces the page field from the stored values; the main constructor calls it last, after
      /// every field it reads has been set.
      /// </summary>
      internal void CreateFeaturePage()
      {
         _featurePage = new Page
                        {
                           ControlDockStyle = _dockStyle,
                           LongName = _longName,
                           ShortName = _shortName,
                           UniqueId = _featureid
                        };
      }
   }
}
