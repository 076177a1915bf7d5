namespace TelleZo
{
    partial class UserControlContactOutlook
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlContactOutlook));
            this.buttonCreer = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxContact = new CalreVo.Controls.VSComboBox();
            this.pnl_NoOutlook = new System.Windows.Forms.Panel();
            this.lbl_NoOutlook = new System.Windows.Forms.Label();
            this.pnl_NoOutlook.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCreer
            // 
            this.buttonCreer.Image = ((System.Drawing.Image)(resources.GetObject("buttonCreer.Image")));
            this.buttonCreer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCreer.Location = new System.Drawing.Point(303, 33);
            this.buttonCreer.Name = "buttonCreer";
            this.buttonCreer.Size = new System.Drawing.Size(168, 24);
            this.buttonCreer.TabIndex = 1;
            this.buttonCreer.Text = "Créer un dossier de contact";
            this.buttonCreer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCreer.UseVisualStyleBackColor = true;
            this.buttonCreer.Click += new System.EventHandler(this.buttonCreer_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(350, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "Seuls les contacts du dossier de contact ci-dessous seront synchronisés.";
            // 
            // comboBoxContact
            // 
            this.comboBoxContact.BoxWidth = 160;
            this.comboBoxContact.DropDownHeight = 106;
            this.comboBoxContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxContact.DropDownWidth = 130;
            this.comboBoxContact.ImageList = null;
            this.comboBoxContact.Item0ForeColor = System.Drawing.Color.Blue;
            this.comboBoxContact.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxContact.LabelText = "Dossier de contact :";
            this.comboBoxContact.Location = new System.Drawing.Point(27, 33);
            this.comboBoxContact.Name = "comboBoxContact";
            this.comboBoxContact.Size = new System.Drawing.Size(270, 20);
            this.comboBoxContact.TabIndex = 0;
            // 
            // pnl_NoOutlook
            // 
            this.pnl_NoOutlook.Controls.Add(this.lbl_NoOutlook);
            this.pnl_NoOutlook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_NoOutlook.Location = new System.Drawing.Point(0, 0);
            this.pnl_NoOutlook.Name = "pnl_NoOutlook";
            this.pnl_NoOutlook.Size = new System.Drawing.Size(479, 145);
            this.pnl_NoOutlook.TabIndex = 31;
            // 
            // lbl_NoOutlook
            // 
            this.lbl_NoOutlook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_NoOutlook.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_NoOutlook.ForeColor = System.Drawing.Color.Red;
            this.lbl_NoOutlook.Location = new System.Drawing.Point(0, 0);
            this.lbl_NoOutlook.Name = "lbl_NoOutlook";
            this.lbl_NoOutlook.Size = new System.Drawing.Size(479, 145);
            this.lbl_NoOutlook.TabIndex = 0;
            this.lbl_NoOutlook.Text = "Outlook n\'est pas installé sur ce poste";
            this.lbl_NoOutlook.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UserControlContactOutlook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl_NoOutlook);
            this.Controls.Add(this.comboBoxContact);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCreer);
            this.Name = "UserControlContactOutlook";
            this.Size = new System.Drawing.Size(479, 145);
            this.pnl_NoOutlook.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonCreer;
        private System.Windows.Forms.Label label1;
        private CalreVo.Controls.VSComboBox comboBoxContact;
        private System.Windows.Forms.Panel pnl_NoOutlook;
        private System.Windows.Forms.Label lbl_NoOutlook;


    }
}
