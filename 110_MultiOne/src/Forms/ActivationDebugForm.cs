/*
 * Shows a dialog with one check box for each feature/operation pair and each plugin/operation
 * pair, each first checked from what the privileges adapter allows. When OK is pressed, every
 * checked pair is added to the debug license controller, the controller is activated, and the form
 * closes. The All and None buttons set every box at once. Cancel closes the form through its
 * DialogResult and never calls the controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MultiOne.Privileges;
using PrivilegesWrapper;

namespace MultiOne.Forms
{
   public class ActivationDebugForm : Form
   {
      /// <summary>
      /// These are pixel positions. Each enum value gets a row, starting MARGIN_TOP down and moving
      /// ROW_HEIGHT per row. Its check boxes start MARGIN_LEFT across and move COLUMN_WIDTH per
      /// box, so the third box shown in a row sits at x = 200 + 2 × 150 = 500.
      /// </summary>
      private const int MARGIN_TOP = 10;
      private const int MARGIN_LEFT = 200;
      private const int LABEL_WIDTH = 140;
      private const int LABEL_HEIGHT = 20;
      private const int ROW_HEIGHT = 30;
      private const int COLUMN_WIDTH = 150;

      /// <summary>
      /// This is stored in a check box's Tag so that BtnOkClick can read back the pair the box
      /// stands for without parsing its Name.
      /// </summary>
      private class CheckBoxTag
      {
         public CheckBoxTag(Feature feature, FeatureOperation featureOperation)
         {
            Feature = feature;
            FeatureOperation = featureOperation;
         }
         public Feature Feature { get; }
         public FeatureOperation FeatureOperation { get; }
      }
      private class PluginCheckBoxTag
      {
         public PluginCheckBoxTag(Plugin plugin, PluginOperation pluginOperation)
         {
            Plugin = plugin;
            PluginOperation = pluginOperation;
         }
         public Plugin Plugin { get; }
         public PluginOperation PluginOperation { get; }
      }

      private readonly DebugLicenseController _debugLicense;
      /// <summary>
      /// Holds every check box created, for features and plugins alike. The panel's labels are not
      /// included, so the button handlers touch only check boxes.
      /// </summary>
      private readonly List<CheckBox> _allCheckboxes;

      private Button btnCancel;
      private Button btnOk;
      private Button btnAll;
      private Button btnNone;
      private Panel pnlPrivileges;

      internal ActivationDebugForm(IPrivilegesAdapter privileges, DebugLicenseController debugLicense)
      {
         _debugLicense = debugLicense;
         // This must run before the loops below, because pnlPrivileges is created here.
         InitializeComponent();

         _allCheckboxes = new List<CheckBox>();
         // One offset is shared by both loops, so plugin rows continue below the last feature row.
         var labelHeightOffset = MARGIN_TOP;
         // Rows are ordered by name, not by the enum's numeric values.
         foreach (var feature in Enum.GetValues(typeof(Feature)).Cast<Feature>().OrderBy(f => f.ToString()))
         {
            var label = new Label { Text = feature.ToString(), Location = new Point(5, labelHeightOffset), AutoSize = true };
            pnlPrivileges.Controls.Add(label);
            var checkBoxWidthOffset = MARGIN_LEFT;
            // Enum.GetValues returns operations in order of their underlying values, which sets
            // the column order.
            foreach (FeatureOperation operation in Enum.GetValues(typeof (FeatureOperation)))
            {
               switch (operation)
               {
                  // None and All get no check box. The column offset moves only for operations
                  // that are shown, so boxes pack left with no gaps.
                  case FeatureOperation.None:
                  case FeatureOperation.All:
                     break;
                  default:
                  {
                     var checkBox = new CheckBox();
                     // If any step fails, the box is disposed and the exception rethrown, so
                     // construction of the form fails.
                     try
                     {
                        checkBox.Tag = new CheckBoxTag(feature, operation);
                        checkBox.Text = operation.ToString();
                        checkBox.Size = new Size(LABEL_WIDTH, LABEL_HEIGHT);
                        checkBox.Location = new Point(checkBoxWidthOffset, labelHeightOffset);
                        checkBox.Checked = privileges.OperationAllowedOnFeature(feature, operation);
                        // The name is the feature name directly followed by the operation name.
                        checkBox.Name = feature.ToString() + operation;
                        pnlPrivileges.Controls.Add(checkBox);
                        _allCheckboxes.Add(checkBox);
                     }
                     catch (Exception)
                     {
                        checkBox.Dispose();
                        throw;
                     }
                  
                     checkBoxWidthOffset += COLUMN_WIDTH;
                     break;
                  }
               }
            }
            labelHeightOffset += ROW_HEIGHT;
         }

         foreach (var plugin in Enum.GetValues(typeof(Plugin)).Cast<Plugin>().OrderBy(p => p.ToString()))
         {
            var label = new Label { Text = plugin.ToString(), Location = new Point(5, labelHeightOffset), AutoSize = true };
            pnlPrivileges.Controls.Add(label);
            var checkBoxWidthOffset = MARGIN_LEFT;
            foreach (PluginOperation operation in Enum.GetValues(typeof(PluginOperation)))
            {
               switch (operation)
               {
                  // Only None is skipped for plugins, so every other PluginOperation value gets a
                  // box.
                  case PluginOperation.None:
                     break;
                  default:
                  {
                     var checkBox = new CheckBox();
                     try
                     {
                        checkBox.Tag = new PluginCheckBoxTag(plugin, operation);
                        checkBox.Text = operation.ToString();
                        checkBox.Size = new Size(LABEL_WIDTH, LABEL_HEIGHT);
                        checkBox.Location = new Point(checkBoxWidthOffset, labelHeightOffset);
                        checkBox.Checked = privileges.OperationAllowedOnPlugin(plugin, operation);
                        checkBox.Name = plugin.ToString() + operation;
                        pnlPrivileges.Controls.Add(checkBox);
                        _allCheckboxes.Add(checkBox);
                     }
                     catch (Exception)
                     {
                        checkBox.Dispose();
                        throw;
                     }

                     checkBoxWidthOffset += COLUMN_WIDTH;
                     break;
                  }
               }
            }
            labelHeightOffset += ROW_HEIGHT;
         }
      }

      /// <summary>
      /// Only checked boxes are passed to the controller. Unchecked pairs are never removed from
      /// it, so this handler can only add operations.
      /// </summary>
      private void BtnOkClick(object sender, EventArgs e)
      {
         foreach (var checkBox in _allCheckboxes)
         {
            CheckBoxTag featureActivationCheckBox;
            // An unchecked feature box also falls into the else branch. Its tag is not a
            // PluginCheckBoxTag, so nothing happens.
            if ((featureActivationCheckBox = checkBox.Tag as CheckBoxTag) != null && checkBox.Checked)
            {
               _debugLicense.AddOperationOnFeature(featureActivationCheckBox.FeatureOperation, featureActivationCheckBox.Feature);
            }
            else
            {
               PluginCheckBoxTag pluginActivationCheckBox;
               if ((pluginActivationCheckBox = checkBox.Tag as PluginCheckBoxTag) != null && checkBox.Checked)
               {
                  _debugLicense.AddOperationOnPlugin(pluginActivationCheckBox.PluginOperation, pluginActivationCheckBox.Plugin);
               }
            }
         }
         // Activate is called only after every checked pair has been added.
         _debugLicense.Activate();
         Close();
      }

      private void BtnAllClick(object sender, EventArgs e)
      {
         foreach (var checkBox in _allCheckboxes)
         {
            checkBox.Checked = true;
         }
      }

      private void BtnNoneClick(object sender, EventArgs e)
      {
         foreach (var checkBox in _allCheckboxes)
         {
            checkBox.Checked = false;
         }
      }

      /// <summary>
      /// OK is the AcceptButton, so Enter runs BtnOkClick. Cancel is the CancelButton with
      /// DialogResult.Cancel, so Escape or a click closes the form without a handler.
      /// </summary>
      private void InitializeComponent()
      {
         this.btnCancel = new Button();
         this.btnOk = new Button();
         this.btnAll = new Button();
         this.btnNone = new Button();
         this.pnlPrivileges = new Panel();
         this.SuspendLayout();
         // 
         // btnCancel
         // 
         this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.btnCancel.DialogResult = DialogResult.Cancel;
         this.btnCancel.Location = new Point(817, 239);
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Size = new Size(75, 23);
         this.btnCancel.TabIndex = 1;
         this.btnCancel.Text = "Cancel";
         this.btnCancel.UseVisualStyleBackColor = true;
         // 
         // btnOk
         // 
         this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.btnOk.Location = new Point(736, 239);
         this.btnOk.Name = "btnOk";
         this.btnOk.Size = new Size(75, 23);
         this.btnOk.TabIndex = 2;
         this.btnOk.Text = "OK";
         this.btnOk.UseVisualStyleBackColor = true;
         this.btnOk.Click += new EventHandler(this.BtnOkClick);
         // 
         // btnAll
         // 
         this.btnAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this.btnAll.Location = new Point(12, 239);
         this.btnAll.Name = "btnAll";
         this.btnAll.Size = new Size(75, 23);
         this.btnAll.TabIndex = 3;
         this.btnAll.Text = "All";
         this.btnAll.UseVisualStyleBackColor = true;
         this.btnAll.Click += new EventHandler(this.BtnAllClick);
         // 
         // btnNone
         // 
         this.btnNone.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
         this.btnNone.Location = new Point(93, 239);
         this.btnNone.Name = "btnNone";
         this.btnNone.Size = new Size(75, 23);
         this.btnNone.TabIndex = 4;
         this.btnNone.Text = "None";
         this.btnNone.UseVisualStyleBackColor = true;
         this.btnNone.Click += new EventHandler(this.BtnNoneClick);
         // 
         // pnlPrivileges
         // 
         this.pnlPrivileges.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.pnlPrivileges.AutoScroll = true;
         this.pnlPrivileges.Location = new Point(1, 1);
         this.pnlPrivileges.Name = "pnlPrivileges";
         this.pnlPrivileges.Size = new Size(903, 232);
         this.pnlPrivileges.TabIndex = 5;
         // 
         // ActivationDebugForm
         // 
         this.AcceptButton = this.btnOk;
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.BackColor = Color.FromArgb(255, 128, 128);
         this.CancelButton = this.btnCancel;
         this.ClientSize = new Size(904, 274);
         this.Controls.Add(this.pnlPrivileges);
         this.Controls.Add(this.btnNone);
         this.Controls.Add(this.btnAll);
         this.Controls.Add(this.btnOk);
         this.Controls.Add(this.btnCancel);
         this.Name = "ActivationDebugForm";
         this.StartPosition = FormStartPosition.CenterParent;
         this.Text = "Activation for debugging";
         this.ResumeLayout(false);
      }
   }
}
