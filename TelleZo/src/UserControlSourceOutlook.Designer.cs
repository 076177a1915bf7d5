namespace TelleZo
{
    partial class UserControlSourceOutlook
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlSourceOutlook));
			this.buttonCreer = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxAgenda = new CalreVo.Controls.VSComboBox();
			this.pnl_NoOutlook = new System.Windows.Forms.Panel();
			this.lbl_NoOutlook = new System.Windows.Forms.Label();
			this.pnl_NoOutlook.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCreer
			// 
			this.buttonCreer.Image = ((System.Drawing.Image)(resources.GetObject("buttonCreer.Image")));
			this.buttonCreer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonCreer.Location = new System.Drawing.Point(328, 33);
			this.buttonCreer.Name = "buttonCreer";
			this.buttonCreer.Size = new System.Drawing.Size(168, 24);
			this.buttonCreer.TabIndex = 1;
			this.buttonCreer.Text = "Créer un calendrier";
			this.buttonCreer.UseVisualStyleBackColor = true;
			this.buttonCreer.Click += new System.EventHandler(this.buttonCreer_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 1);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(326, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Seuls les evenements du calendrier ci-dessous seront synchronisés.";
			// 
			// comboBoxAgenda
			// 
			this.comboBoxAgenda.BoxWidth = 145;
			this.comboBoxAgenda.DropDownHeight = 106;
			this.comboBoxAgenda.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAgenda.DropDownWidth = 145;
			this.comboBoxAgenda.ImageList = null;
			this.comboBoxAgenda.Item0ForeColor = System.Drawing.Color.Blue;
			this.comboBoxAgenda.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxAgenda.LabelText = "Nom du calendrier :";
			this.comboBoxAgenda.Location = new System.Drawing.Point(34, 33);
			this.comboBoxAgenda.Name = "comboBoxAgenda";
			this.comboBoxAgenda.Size = new System.Drawing.Size(270, 22);
			this.comboBoxAgenda.TabIndex = 0;
			// 
			// pnl_NoOutlook
			// 
			this.pnl_NoOutlook.Controls.Add(this.lbl_NoOutlook);
			this.pnl_NoOutlook.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnl_NoOutlook.Location = new System.Drawing.Point(0, 0);
			this.pnl_NoOutlook.Name = "pnl_NoOutlook";
			this.pnl_NoOutlook.Size = new System.Drawing.Size(509, 106);
			this.pnl_NoOutlook.TabIndex = 2;
			// 
			// lbl_NoOutlook
			// 
			this.lbl_NoOutlook.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_NoOutlook.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_NoOutlook.ForeColor = System.Drawing.Color.Red;
			this.lbl_NoOutlook.Location = new System.Drawing.Point(0, 0);
			this.lbl_NoOutlook.Name = "lbl_NoOutlook";
			this.lbl_NoOutlook.Size = new System.Drawing.Size(509, 106);
			this.lbl_NoOutlook.TabIndex = 0;
			this.lbl_NoOutlook.Text = "Outlook n\'est pas installé sur ce poste";
			this.lbl_NoOutlook.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// UserControlSourceOutlook
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnl_NoOutlook);
			this.Controls.Add(this.comboBoxAgenda);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonCreer);
			this.Name = "UserControlSourceOutlook";
			this.Size = new System.Drawing.Size(509, 106);
			this.pnl_NoOutlook.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

		private System.Windows.Forms.Button buttonCreer;
		private System.Windows.Forms.Label label1;
		private CalreVo.Controls.VSComboBox comboBoxAgenda;
		private System.Windows.Forms.Panel pnl_NoOutlook;
		private System.Windows.Forms.Label lbl_NoOutlook;
    
    }
}
