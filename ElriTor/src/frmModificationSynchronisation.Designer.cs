namespace ElriTor
{
    partial class frmModificationSynchronisation
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModificationSynchronisation));
            this.groupBoxSource1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelSource1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelDescriptionNouvelleSynchro = new System.Windows.Forms.Label();
            this.btn_Suivant = new System.Windows.Forms.Button();
            this.grp_Synchronisation = new System.Windows.Forms.GroupBox();
            this.chk_Backup = new CalreVo.Controls.VSCheckBox();
            this.dte_StartLimitation = new CalreVo.Controls.VSDateTimeBox();
            this.chk_DatesLimites = new CalreVo.Controls.VSCheckBox();
            this.pic_SensSynchro = new System.Windows.Forms.PictureBox();
            this.rdo_1Way = new System.Windows.Forms.RadioButton();
            this.rdo_2Way = new System.Windows.Forms.RadioButton();
            this.lbl_SensSynchro = new System.Windows.Forms.Label();
            this.cbo_Source2 = new CalreVo.Controls.VSComboBox();
            this.cbo_Source1 = new CalreVo.Controls.VSComboBox();
            this.cbo_TypeDonnee = new CalreVo.Controls.VSComboBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnl_Etape2 = new System.Windows.Forms.Panel();
            this.lbl_Titre_Etape = new System.Windows.Forms.Label();
            this.pnl_Etape1 = new System.Windows.Forms.Panel();
            this.pnl_Etape3 = new System.Windows.Forms.Panel();
            this.labelDescriptionNouvelleSynchro2 = new System.Windows.Forms.Label();
            this.groupBoxSource2 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelSource2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_Enregistrer = new System.Windows.Forms.Button();
            this.btn_Precedent = new System.Windows.Forms.Button();
            this.btn_Annuler = new System.Windows.Forms.Button();
            this.groupBoxSource1.SuspendLayout();
            this.grp_Synchronisation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_SensSynchro)).BeginInit();
            this.pnl_Etape2.SuspendLayout();
            this.pnl_Etape1.SuspendLayout();
            this.pnl_Etape3.SuspendLayout();
            this.groupBoxSource2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSource1
            // 
            this.groupBoxSource1.Controls.Add(this.flowLayoutPanelSource1);
            this.groupBoxSource1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.groupBoxSource1.Location = new System.Drawing.Point(3, 24);
            this.groupBoxSource1.Name = "groupBoxSource1";
            this.groupBoxSource1.Size = new System.Drawing.Size(669, 333);
            this.groupBoxSource1.TabIndex = 23;
            this.groupBoxSource1.TabStop = false;
            this.groupBoxSource1.Text = "groupBox1";
            // 
            // flowLayoutPanelSource1
            // 
            this.flowLayoutPanelSource1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.flowLayoutPanelSource1.Location = new System.Drawing.Point(6, 19);
            this.flowLayoutPanelSource1.Name = "flowLayoutPanelSource1";
            this.flowLayoutPanelSource1.Size = new System.Drawing.Size(657, 308);
            this.flowLayoutPanelSource1.TabIndex = 8;
            // 
            // labelDescriptionNouvelleSynchro
            // 
            this.labelDescriptionNouvelleSynchro.AutoSize = true;
            this.labelDescriptionNouvelleSynchro.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.labelDescriptionNouvelleSynchro.Location = new System.Drawing.Point(6, 4);
            this.labelDescriptionNouvelleSynchro.Name = "labelDescriptionNouvelleSynchro";
            this.labelDescriptionNouvelleSynchro.Size = new System.Drawing.Size(46, 17);
            this.labelDescriptionNouvelleSynchro.TabIndex = 19;
            this.labelDescriptionNouvelleSynchro.Text = "label2";
            this.labelDescriptionNouvelleSynchro.Visible = false;
            // 
            // btn_Suivant
            // 
            this.btn_Suivant.Image = global::ElriTor.Properties.Resources.fleche_set1_Next16;
            this.btn_Suivant.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_Suivant.Location = new System.Drawing.Point(479, 388);
            this.btn_Suivant.Name = "btn_Suivant";
            this.btn_Suivant.Size = new System.Drawing.Size(100, 25);
            this.btn_Suivant.TabIndex = 17;
            this.btn_Suivant.Text = "Suivant";
            this.btn_Suivant.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Suivant.UseVisualStyleBackColor = true;
            this.btn_Suivant.Click += new System.EventHandler(this.btn_Suivant_Click);
            // 
            // grp_Synchronisation
            // 
            this.grp_Synchronisation.BackColor = System.Drawing.Color.Transparent;
            this.grp_Synchronisation.Controls.Add(this.chk_Backup);
            this.grp_Synchronisation.Controls.Add(this.dte_StartLimitation);
            this.grp_Synchronisation.Controls.Add(this.chk_DatesLimites);
            this.grp_Synchronisation.Controls.Add(this.pic_SensSynchro);
            this.grp_Synchronisation.Controls.Add(this.rdo_1Way);
            this.grp_Synchronisation.Controls.Add(this.rdo_2Way);
            this.grp_Synchronisation.Controls.Add(this.lbl_SensSynchro);
            this.grp_Synchronisation.Controls.Add(this.cbo_Source2);
            this.grp_Synchronisation.Controls.Add(this.cbo_Source1);
            this.grp_Synchronisation.Controls.Add(this.cbo_TypeDonnee);
            this.grp_Synchronisation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.grp_Synchronisation.Location = new System.Drawing.Point(0, 4);
            this.grp_Synchronisation.Name = "grp_Synchronisation";
            this.grp_Synchronisation.Size = new System.Drawing.Size(697, 349);
            this.grp_Synchronisation.TabIndex = 16;
            this.grp_Synchronisation.TabStop = false;
            this.grp_Synchronisation.Text = "Que faut il synchroniser ? ";
            // 
            // chk_Backup
            // 
            this.chk_Backup.Checked = true;
            this.chk_Backup.ImageList = null;
            this.chk_Backup.LabelText = "Sauvegarder les informations.";
            this.chk_Backup.Location = new System.Drawing.Point(34, 277);
            this.chk_Backup.Name = "chk_Backup";
            this.chk_Backup.Size = new System.Drawing.Size(454, 20);
            this.chk_Backup.TabIndex = 9;
            // 
            // dte_StartLimitation
            // 
            this.dte_StartLimitation.Creneau = ((short)(30));
            this.dte_StartLimitation.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dte_StartLimitation.LabelText = "Date de début de synchronisation";
            this.dte_StartLimitation.Location = new System.Drawing.Point(145, 248);
            this.dte_StartLimitation.Name = "dte_StartLimitation";
            this.dte_StartLimitation.Size = new System.Drawing.Size(332, 23);
            this.dte_StartLimitation.TabIndex = 8;
            this.dte_StartLimitation.TimeBtnVisible = true;
            this.dte_StartLimitation.Validated += new System.EventHandler(this.dte_StartLimitation_Validated);
            // 
            // chk_DatesLimites
            // 
            this.chk_DatesLimites.ImageList = null;
            this.chk_DatesLimites.LabelText = "Limiter la synchronisation à partir de :";
            this.chk_DatesLimites.Location = new System.Drawing.Point(34, 222);
            this.chk_DatesLimites.Name = "chk_DatesLimites";
            this.chk_DatesLimites.Size = new System.Drawing.Size(454, 20);
            this.chk_DatesLimites.TabIndex = 7;
            this.chk_DatesLimites.CheckedChanged += new System.EventHandler(this.chk_DatesLimites_CheckedChanged);
            // 
            // pic_SensSynchro
            // 
            this.pic_SensSynchro.Image = global::ElriTor.Properties.Resources.FlecheGaucheDroite;
            this.pic_SensSynchro.Location = new System.Drawing.Point(214, 86);
            this.pic_SensSynchro.Name = "pic_SensSynchro";
            this.pic_SensSynchro.Size = new System.Drawing.Size(55, 21);
            this.pic_SensSynchro.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_SensSynchro.TabIndex = 6;
            this.pic_SensSynchro.TabStop = false;
            // 
            // rdo_1Way
            // 
            this.rdo_1Way.AutoSize = true;
            this.rdo_1Way.Location = new System.Drawing.Point(145, 188);
            this.rdo_1Way.Name = "rdo_1Way";
            this.rdo_1Way.Size = new System.Drawing.Size(250, 21);
            this.rdo_1Way.TabIndex = 5;
            this.rdo_1Way.Text = "Synchronisation monodirectionnelle";
            this.rdo_1Way.UseVisualStyleBackColor = true;
            this.rdo_1Way.CheckedChanged += new System.EventHandler(this.radioButton1Way_CheckedChanged);
            // 
            // rdo_2Way
            // 
            this.rdo_2Way.AutoSize = true;
            this.rdo_2Way.Location = new System.Drawing.Point(145, 165);
            this.rdo_2Way.Name = "rdo_2Way";
            this.rdo_2Way.Size = new System.Drawing.Size(226, 21);
            this.rdo_2Way.TabIndex = 4;
            this.rdo_2Way.Text = "Synchronisation bidirectionnelle";
            this.rdo_2Way.UseVisualStyleBackColor = true;
            this.rdo_2Way.CheckedChanged += new System.EventHandler(this.radioButton2Way_CheckedChanged);
            // 
            // lbl_SensSynchro
            // 
            this.lbl_SensSynchro.AutoSize = true;
            this.lbl_SensSynchro.Location = new System.Drawing.Point(31, 136);
            this.lbl_SensSynchro.Name = "lbl_SensSynchro";
            this.lbl_SensSynchro.Size = new System.Drawing.Size(164, 17);
            this.lbl_SensSynchro.TabIndex = 3;
            this.lbl_SensSynchro.Text = "Comment synchroniser ?";
            // 
            // cbo_Source2
            // 
            this.cbo_Source2.BoxWidth = 130;
            this.cbo_Source2.DropDownHeight = 106;
            this.cbo_Source2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Source2.DropDownWidth = 130;
            this.cbo_Source2.ImageList = null;
            this.cbo_Source2.Item0ForeColor = System.Drawing.Color.Blue;
            this.cbo_Source2.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbo_Source2.LabelText = "Source 2 :";
            this.cbo_Source2.Location = new System.Drawing.Point(275, 86);
            this.cbo_Source2.Name = "cbo_Source2";
            this.cbo_Source2.Size = new System.Drawing.Size(202, 21);
            this.cbo_Source2.TabIndex = 2;
            this.cbo_Source2.SelectedIndexChanged += new System.EventHandler(this.vsComboBoxSource2_SelectedIndexChanged);
            // 
            // cbo_Source1
            // 
            this.cbo_Source1.BoxWidth = 130;
            this.cbo_Source1.DropDownHeight = 106;
            this.cbo_Source1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Source1.DropDownWidth = 130;
            this.cbo_Source1.ImageList = null;
            this.cbo_Source1.Item0ForeColor = System.Drawing.Color.Blue;
            this.cbo_Source1.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbo_Source1.LabelText = "Source 1 :";
            this.cbo_Source1.Location = new System.Drawing.Point(6, 86);
            this.cbo_Source1.Name = "cbo_Source1";
            this.cbo_Source1.Size = new System.Drawing.Size(202, 21);
            this.cbo_Source1.TabIndex = 1;
            this.cbo_Source1.SelectedIndexChanged += new System.EventHandler(this.vsComboBoxSource1_SelectedIndexChanged);
            // 
            // cbo_TypeDonnee
            // 
            this.cbo_TypeDonnee.BoxWidth = 140;
            this.cbo_TypeDonnee.DropDownHeight = 106;
            this.cbo_TypeDonnee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_TypeDonnee.DropDownWidth = 140;
            this.cbo_TypeDonnee.ImageList = null;
            this.cbo_TypeDonnee.Item0ForeColor = System.Drawing.Color.Blue;
            this.cbo_TypeDonnee.LabelAlignment = System.Drawing.StringAlignment.Center;
            this.cbo_TypeDonnee.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbo_TypeDonnee.LabelText = "Type de donnée à synchroniser :";
            this.cbo_TypeDonnee.Location = new System.Drawing.Point(6, 22);
            this.cbo_TypeDonnee.Name = "cbo_TypeDonnee";
            this.cbo_TypeDonnee.Size = new System.Drawing.Size(340, 21);
            this.cbo_TypeDonnee.TabIndex = 0;
            this.cbo_TypeDonnee.SelectedIndexChanged += new System.EventHandler(this.vsComboBoxTypeDonnee_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pnl_Etape2
            // 
            this.pnl_Etape2.BackColor = System.Drawing.Color.White;
            this.pnl_Etape2.Controls.Add(this.labelDescriptionNouvelleSynchro);
            this.pnl_Etape2.Controls.Add(this.groupBoxSource1);
            this.pnl_Etape2.Location = new System.Drawing.Point(0, 26);
            this.pnl_Etape2.Name = "pnl_Etape2";
            this.pnl_Etape2.Size = new System.Drawing.Size(697, 360);
            this.pnl_Etape2.TabIndex = 25;
            this.pnl_Etape2.Visible = false;
            // 
            // lbl_Titre_Etape
            // 
            this.lbl_Titre_Etape.AutoSize = true;
            this.lbl_Titre_Etape.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Titre_Etape.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F);
            this.lbl_Titre_Etape.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_Titre_Etape.Location = new System.Drawing.Point(8, 5);
            this.lbl_Titre_Etape.Name = "lbl_Titre_Etape";
            this.lbl_Titre_Etape.Size = new System.Drawing.Size(53, 20);
            this.lbl_Titre_Etape.TabIndex = 26;
            this.lbl_Titre_Etape.Text = "label2";
            // 
            // pnl_Etape1
            // 
            this.pnl_Etape1.BackColor = System.Drawing.Color.White;
            this.pnl_Etape1.Controls.Add(this.grp_Synchronisation);
            this.pnl_Etape1.Location = new System.Drawing.Point(0, 28);
            this.pnl_Etape1.Margin = new System.Windows.Forms.Padding(3, 25, 3, 3);
            this.pnl_Etape1.Name = "pnl_Etape1";
            this.pnl_Etape1.Size = new System.Drawing.Size(697, 356);
            this.pnl_Etape1.TabIndex = 27;
            // 
            // pnl_Etape3
            // 
            this.pnl_Etape3.BackColor = System.Drawing.Color.White;
            this.pnl_Etape3.Controls.Add(this.labelDescriptionNouvelleSynchro2);
            this.pnl_Etape3.Controls.Add(this.groupBoxSource2);
            this.pnl_Etape3.Location = new System.Drawing.Point(0, 28);
            this.pnl_Etape3.Name = "pnl_Etape3";
            this.pnl_Etape3.Size = new System.Drawing.Size(697, 358);
            this.pnl_Etape3.TabIndex = 28;
            this.pnl_Etape3.Visible = false;
            // 
            // labelDescriptionNouvelleSynchro2
            // 
            this.labelDescriptionNouvelleSynchro2.AutoSize = true;
            this.labelDescriptionNouvelleSynchro2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.labelDescriptionNouvelleSynchro2.Location = new System.Drawing.Point(7, 4);
            this.labelDescriptionNouvelleSynchro2.Name = "labelDescriptionNouvelleSynchro2";
            this.labelDescriptionNouvelleSynchro2.Size = new System.Drawing.Size(46, 17);
            this.labelDescriptionNouvelleSynchro2.TabIndex = 19;
            this.labelDescriptionNouvelleSynchro2.Text = "label2";
            this.labelDescriptionNouvelleSynchro2.Visible = false;
            // 
            // groupBoxSource2
            // 
            this.groupBoxSource2.Controls.Add(this.flowLayoutPanelSource2);
            this.groupBoxSource2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.groupBoxSource2.Location = new System.Drawing.Point(3, 24);
            this.groupBoxSource2.Name = "groupBoxSource2";
            this.groupBoxSource2.Size = new System.Drawing.Size(663, 331);
            this.groupBoxSource2.TabIndex = 24;
            this.groupBoxSource2.TabStop = false;
            this.groupBoxSource2.Text = "groupBox2";
            // 
            // flowLayoutPanelSource2
            // 
            this.flowLayoutPanelSource2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelSource2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.flowLayoutPanelSource2.Location = new System.Drawing.Point(3, 20);
            this.flowLayoutPanelSource2.Name = "flowLayoutPanelSource2";
            this.flowLayoutPanelSource2.Size = new System.Drawing.Size(657, 308);
            this.flowLayoutPanelSource2.TabIndex = 10;
            // 
            // btn_Enregistrer
            // 
            this.btn_Enregistrer.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_Enregistrer.Location = new System.Drawing.Point(479, 387);
            this.btn_Enregistrer.Name = "btn_Enregistrer";
            this.btn_Enregistrer.Size = new System.Drawing.Size(100, 25);
            this.btn_Enregistrer.TabIndex = 33;
            this.btn_Enregistrer.Text = "Enregistrer";
            this.btn_Enregistrer.UseVisualStyleBackColor = true;
            this.btn_Enregistrer.Visible = false;
            this.btn_Enregistrer.Click += new System.EventHandler(this.btn_Enregistrer_Click);
            // 
            // btn_Precedent
            // 
            this.btn_Precedent.Image = global::ElriTor.Properties.Resources.fleche_set1_Prev16;
            this.btn_Precedent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Precedent.Location = new System.Drawing.Point(373, 387);
            this.btn_Precedent.Name = "btn_Precedent";
            this.btn_Precedent.Size = new System.Drawing.Size(100, 25);
            this.btn_Precedent.TabIndex = 34;
            this.btn_Precedent.Text = "Précedent";
            this.btn_Precedent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_Precedent.UseVisualStyleBackColor = true;
            this.btn_Precedent.Visible = false;
            this.btn_Precedent.Click += new System.EventHandler(this.btn_Precedent_Click);
            // 
            // btn_Annuler
            // 
            this.btn_Annuler.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_Annuler.Location = new System.Drawing.Point(585, 387);
            this.btn_Annuler.Name = "btn_Annuler";
            this.btn_Annuler.Size = new System.Drawing.Size(100, 25);
            this.btn_Annuler.TabIndex = 32;
            this.btn_Annuler.Text = "Annuler";
            this.btn_Annuler.UseVisualStyleBackColor = true;
            this.btn_Annuler.Click += new System.EventHandler(this.btn_Annuler_Click);
            // 
            // frmModificationSynchronisation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(697, 416);
            this.Controls.Add(this.pnl_Etape1);
            this.Controls.Add(this.pnl_Etape3);
            this.Controls.Add(this.btn_Enregistrer);
            this.Controls.Add(this.btn_Annuler);
            this.Controls.Add(this.lbl_Titre_Etape);
            this.Controls.Add(this.btn_Precedent);
            this.Controls.Add(this.btn_Suivant);
            this.Controls.Add(this.pnl_Etape2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmModificationSynchronisation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " ";
            this.Load += new System.EventHandler(this.frmModificationSynchronisation_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmModificationSynchronisation_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ModificationSynchronisation_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ModificationSynchronisation_MouseMove);
            this.groupBoxSource1.ResumeLayout(false);
            this.grp_Synchronisation.ResumeLayout(false);
            this.grp_Synchronisation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_SensSynchro)).EndInit();
            this.pnl_Etape2.ResumeLayout(false);
            this.pnl_Etape2.PerformLayout();
            this.pnl_Etape1.ResumeLayout(false);
            this.pnl_Etape3.ResumeLayout(false);
            this.pnl_Etape3.PerformLayout();
            this.groupBoxSource2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBoxSource1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSource1;
        private System.Windows.Forms.Label labelDescriptionNouvelleSynchro;
        private System.Windows.Forms.Button btn_Suivant;
        private System.Windows.Forms.GroupBox grp_Synchronisation;
        private System.Windows.Forms.PictureBox pic_SensSynchro;
        private System.Windows.Forms.RadioButton rdo_1Way;
        private System.Windows.Forms.RadioButton rdo_2Way;
        private System.Windows.Forms.Label lbl_SensSynchro;
        private CalreVo.Controls.VSComboBox cbo_Source2;
        private CalreVo.Controls.VSComboBox cbo_Source1;
        private CalreVo.Controls.VSComboBox cbo_TypeDonnee;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel pnl_Etape2;
        private System.Windows.Forms.Label lbl_Titre_Etape;
        private System.Windows.Forms.Panel pnl_Etape1;
        private System.Windows.Forms.Panel pnl_Etape3;
        private System.Windows.Forms.Label labelDescriptionNouvelleSynchro2;
        private System.Windows.Forms.GroupBox groupBoxSource2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSource2;
        private CalreVo.Controls.VSDateTimeBox dte_StartLimitation;
        private CalreVo.Controls.VSCheckBox chk_DatesLimites;
        private CalreVo.Controls.VSCheckBox chk_Backup;
        private System.Windows.Forms.Button btn_Enregistrer;
        private System.Windows.Forms.Button btn_Precedent;
        private System.Windows.Forms.Button btn_Annuler;
    }
}
