namespace ElriTor
{
    partial class frmMain
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tls_Actions = new System.Windows.Forms.ToolStrip();
            this.tsb_Nouveau = new System.Windows.Forms.ToolStripButton();
            this.tsb_Modifier = new System.Windows.Forms.ToolStripButton();
            this.tsb_Supprimer = new System.Windows.Forms.ToolStripButton();
            this.tss_Separateur1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_Synchroniser = new System.Windows.Forms.ToolStripButton();
            this.tsb_SynchroniserTout = new System.Windows.Forms.ToolStripButton();
            this.tsb_Journal = new System.Windows.Forms.ToolStripButton();
            this.tss_Separateur2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_Quitter = new System.Windows.Forms.ToolStripButton();
            this.dgv_Regles = new System.Windows.Forms.DataGridView();
            this.col_Numero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Source1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Sens = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Source2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Statut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nfi_Synchronisation = new System.Windows.Forms.NotifyIcon(this.components);
            this.tls_Actions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Regles)).BeginInit();
            this.SuspendLayout();
            // 
            // tls_Actions
            // 
            this.tls_Actions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_Nouveau,
            this.tsb_Modifier,
            this.tsb_Supprimer,
            this.tss_Separateur1,
            this.tsb_Synchroniser,
            this.tsb_SynchroniserTout,
            this.tsb_Journal,
            this.tss_Separateur2,
            this.tsb_Quitter});
            this.tls_Actions.Location = new System.Drawing.Point(0, 0);
            this.tls_Actions.Name = "tls_Actions";
            this.tls_Actions.Size = new System.Drawing.Size(784, 25);
            this.tls_Actions.TabIndex = 0;
            // 
            // tsb_Nouveau
            // 
            this.tsb_Nouveau.Image = global::ElriTor.Properties.Resources.syncho_ajouter_16;
            this.tsb_Nouveau.Name = "tsb_Nouveau";
            this.tsb_Nouveau.Text = "Nouvelle règle";
            this.tsb_Nouveau.Click += new System.EventHandler(this.tsb_Nouveau_Click);
            // 
            // tsb_Modifier
            // 
            this.tsb_Modifier.Image = global::ElriTor.Properties.Resources.syncho_modifier_16;
            this.tsb_Modifier.Name = "tsb_Modifier";
            this.tsb_Modifier.Text = "Modifier";
            this.tsb_Modifier.Click += new System.EventHandler(this.tsb_Modifier_Click);
            // 
            // tsb_Supprimer
            // 
            this.tsb_Supprimer.Image = global::ElriTor.Properties.Resources.syncho_supprimer_16;
            this.tsb_Supprimer.Name = "tsb_Supprimer";
            this.tsb_Supprimer.Text = "Supprimer";
            this.tsb_Supprimer.Click += new System.EventHandler(this.tsb_Supprimer_Click);
            // 
            // tsb_Synchroniser
            // 
            this.tsb_Synchroniser.Image = global::ElriTor.Properties.Resources.synchro_16;
            this.tsb_Synchroniser.Name = "tsb_Synchroniser";
            this.tsb_Synchroniser.Text = "Synchroniser";
            this.tsb_Synchroniser.Click += new System.EventHandler(this.tsb_Synchroniser_Click);
            // 
            // tsb_SynchroniserTout
            // 
            this.tsb_SynchroniserTout.Image = global::ElriTor.Properties.Resources.synchro_32;
            this.tsb_SynchroniserTout.Name = "tsb_SynchroniserTout";
            this.tsb_SynchroniserTout.Text = "Tout synchroniser";
            this.tsb_SynchroniserTout.Click += new System.EventHandler(this.tsb_SynchroniserTout_Click);
            // 
            // tsb_Journal
            // 
            this.tsb_Journal.Image = global::ElriTor.Properties.Resources.log;
            this.tsb_Journal.Name = "tsb_Journal";
            this.tsb_Journal.Text = "Journal";
            this.tsb_Journal.Click += new System.EventHandler(this.tsb_Journal_Click);
            // 
            // tsb_Quitter
            // 
            this.tsb_Quitter.Image = global::ElriTor.Properties.Resources.fichier_quitter16;
            this.tsb_Quitter.Name = "tsb_Quitter";
            this.tsb_Quitter.Text = "Quitter";
            this.tsb_Quitter.Click += new System.EventHandler(this.tsb_Quitter_Click);
            // 
            // dgv_Regles
            // 
            this.dgv_Regles.AllowUserToAddRows = false;
            this.dgv_Regles.AllowUserToDeleteRows = false;
            this.dgv_Regles.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_Regles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_Numero,
            this.col_Type,
            this.col_Source1,
            this.col_Sens,
            this.col_Source2,
            this.col_Statut});
            this.dgv_Regles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Regles.MultiSelect = false;
            this.dgv_Regles.Name = "dgv_Regles";
            this.dgv_Regles.ReadOnly = true;
            this.dgv_Regles.RowHeadersVisible = false;
            this.dgv_Regles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Regles.TabIndex = 1;
            this.dgv_Regles.SelectionChanged += new System.EventHandler(this.dgv_Regles_SelectionChanged);
            // 
            // col_Numero
            // 
            this.col_Numero.HeaderText = "N°";
            this.col_Numero.Name = "col_Numero";
            this.col_Numero.FillWeight = 30F;
            // 
            // col_Type
            // 
            this.col_Type.HeaderText = "Type";
            this.col_Type.Name = "col_Type";
            this.col_Type.FillWeight = 60F;
            // 
            // col_Source1
            // 
            this.col_Source1.HeaderText = "Source 1";
            this.col_Source1.Name = "col_Source1";
            // 
            // col_Sens
            // 
            this.col_Sens.HeaderText = "Sens";
            this.col_Sens.Name = "col_Sens";
            this.col_Sens.FillWeight = 70F;
            // 
            // col_Source2
            // 
            this.col_Source2.HeaderText = "Source 2";
            this.col_Source2.Name = "col_Source2";
            // 
            // col_Statut
            // 
            this.col_Statut.HeaderText = "Statut";
            this.col_Statut.Name = "col_Statut";
            this.col_Statut.FillWeight = 60F;
            // 
            // nfi_Synchronisation
            // 
            this.nfi_Synchronisation.Icon = global::ElriTor.Properties.Resources.iSync;
            this.nfi_Synchronisation.Text = "ElriTor";
            this.nfi_Synchronisation.Visible = true;
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(900, 400);
            this.Controls.Add(this.dgv_Regles);
            this.Controls.Add(this.tls_Actions);
            this.Icon = global::ElriTor.Properties.Resources.iSync;
            this.Name = "frmMain";
            this.Text = "ElriTor";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.tls_Actions.ResumeLayout(false);
            this.tls_Actions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Regles)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tls_Actions;
        private System.Windows.Forms.ToolStripButton tsb_Nouveau;
        private System.Windows.Forms.ToolStripButton tsb_Modifier;
        private System.Windows.Forms.ToolStripButton tsb_Supprimer;
        private System.Windows.Forms.ToolStripSeparator tss_Separateur1;
        private System.Windows.Forms.ToolStripButton tsb_Synchroniser;
        private System.Windows.Forms.ToolStripButton tsb_SynchroniserTout;
        private System.Windows.Forms.ToolStripButton tsb_Journal;
        private System.Windows.Forms.ToolStripSeparator tss_Separateur2;
        private System.Windows.Forms.ToolStripButton tsb_Quitter;
        private System.Windows.Forms.DataGridView dgv_Regles;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Numero;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Source1;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Sens;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Source2;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Statut;
        public System.Windows.Forms.NotifyIcon nfi_Synchronisation;
    }
}
