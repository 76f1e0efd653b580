/*
 * Shows a read-only summary of a luminaire name and version taken from a FactoryLinkViewModel, in
 * a two-column label/value table. The constructor builds the controls, stores the view model and
 * then copies its values into the value labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using FeatureEcoFactoryLink;

using FeatureGenerics.ViewModel;


using LordeMex;

namespace MultiOne.Forms.Summary.Views
{
    internal class FactoryLinkSummary : SummaryBase
    {
        private readonly FactoryLinkViewModel _viewModel;

        private ZentevikGroupBox grpFactoryLink;
        private TableLayoutPanel tlpFactoryLinkLayout;
        private ZentevikLabel lblLuminaire;
        private ZentevikLabel lblLuminaireData;
        private ZentevikLabel lblLuminaireVersion;
        private ZentevikLabel lblLuminaireVersionData;

        internal FactoryLinkSummary(FactoryLinkViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();

            _viewModel = viewModel;

            ViewType = SummaryViewType.RowLayout;

            lblLuminaire.Text = SummaryStrings.LuminaireLabel;

            // Runs after _viewModel is set because InitValues reads it; until then the value
            // labels show the designer text.
            InitValues();
        }

        protected sealed override void InitValues()
        {
            lblLuminaireData.Text = _viewModel.Luminaire.Value;
            lblLuminaireVersionData.Text = _viewModel.LuminaireVersion.Value;
        }

        private void InitializeComponent()
        {
            this.grpFactoryLink = new LordeMex.ZentevikGroupBox();
            this.tlpFactoryLinkLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblLuminaire = new LordeMex.ZentevikLabel();
            this.lblLuminaireData = new LordeMex.ZentevikLabel();
            this.lblLuminaireVersion = new LordeMex.ZentevikLabel();
            this.lblLuminaireVersionData = new LordeMex.ZentevikLabel();
            this.grpFactoryLink.SuspendLayout();
            this.tlpFactoryLinkLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpFactoryLink
            // 
            this.grpFactoryLink.Controls.Add(this.tlpFactoryLinkLayout);
            this.grpFactoryLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpFactoryLink.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
            this.grpFactoryLink.Location = new System.Drawing.Point(0, 0);
            this.grpFactoryLink.Name = "grpFactoryLink";
            this.grpFactoryLink.Size = new System.Drawing.Size(379, 64);
            this.grpFactoryLink.TabIndex = 0;
            this.grpFactoryLink.TabStop = false;
            this.grpFactoryLink.Text = "ECO FactoryLink";
            this.grpFactoryLink.WidgetStatus = LordeMex.BorderStatus.Active;
            // 
            // tlpFactoryLinkLayout
            // 
            this.tlpFactoryLinkLayout.ColumnCount = 2;
            this.tlpFactoryLinkLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpFactoryLinkLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 375F));
            this.tlpFactoryLinkLayout.Controls.Add(this.lblLuminaire, 0, 0);
            this.tlpFactoryLinkLayout.Controls.Add(this.lblLuminaireData, 1, 0);
            this.tlpFactoryLinkLayout.Controls.Add(this.lblLuminaireVersion, 0, 1);
            this.tlpFactoryLinkLayout.Controls.Add(this.lblLuminaireVersionData, 1, 1);
            this.tlpFactoryLinkLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFactoryLinkLayout.Location = new System.Drawing.Point(3, 16);
            this.tlpFactoryLinkLayout.Name = "tlpFactoryLinkLayout";
            this.tlpFactoryLinkLayout.RowCount = 3;
            this.tlpFactoryLinkLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpFactoryLinkLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpFactoryLinkLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFactoryLinkLayout.Size = new System.Drawing.Size(373, 45);
            this.tlpFactoryLinkLayout.TabIndex = 0;
            // 
            // lblLuminaire
            // 
            this.lblLuminaire.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblLuminaire.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLuminaire.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLuminaire.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblLuminaire.Location = new System.Drawing.Point(3, 0);
            this.lblLuminaire.Name = "lblLuminaire";
            this.lblLuminaire.Size = new System.Drawing.Size(94, 20);
            this.lblLuminaire.TabIndex = 0;
            this.lblLuminaire.Text = "Luminaire:";
            this.lblLuminaire.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLuminaireData
            // 
            this.lblLuminaireData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblLuminaireData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLuminaireData.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLuminaireData.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblLuminaireData.Location = new System.Drawing.Point(103, 0);
            this.lblLuminaireData.Name = "lblLuminaireData";
            this.lblLuminaireData.Size = new System.Drawing.Size(369, 20);
            this.lblLuminaireData.TabIndex = 1;
            this.lblLuminaireData.Text = "Unknown";
            this.lblLuminaireData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLuminaireVersion
            // 
            this.lblLuminaireVersion.AutoSize = true;
            this.lblLuminaireVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblLuminaireVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLuminaireVersion.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLuminaireVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblLuminaireVersion.Location = new System.Drawing.Point(3, 20);
            this.lblLuminaireVersion.Name = "lblLuminaireVersion";
            this.lblLuminaireVersion.Size = new System.Drawing.Size(94, 20);
            this.lblLuminaireVersion.TabIndex = 2;
            this.lblLuminaireVersion.Text = "Version:";
            this.lblLuminaireVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLuminaireVersionData
            // 
            this.lblLuminaireVersionData.AutoSize = true;
            this.lblLuminaireVersionData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblLuminaireVersionData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLuminaireVersionData.Font = new System.Drawing.Font("Verdana", 8F);
            this.lblLuminaireVersionData.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblLuminaireVersionData.Location = new System.Drawing.Point(103, 20);
            this.lblLuminaireVersionData.Name = "lblLuminaireVersionData";
            this.lblLuminaireVersionData.Size = new System.Drawing.Size(369, 20);
            this.lblLuminaireVersionData.TabIndex = 3;
            this.lblLuminaireVersionData.Text = "Unknown";
            this.lblLuminaireVersionData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FactoryLinkSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpFactoryLink);
            this.Name = "FactoryLinkSummary";
            this.Size = new System.Drawing.Size(379, 64);
            this.grpFactoryLink.ResumeLayout(false);
            this.tlpFactoryLinkLayout.ResumeLayout(false);
            this.tlpFactoryLinkLayout.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
