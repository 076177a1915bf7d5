/*
 * Drives a three-step borderless wizard that creates or edits one synchronisation rule in the
 * rules dataset loaded from frmMain.FichierRegles. Step 1 picks the data type, two connectors and
 * the direction, and steps 2 and 3 host each connector's own configuration user control for source
 * 1 and source 2. Combo handlers keep the two source lists apart and swap the ISource and
 * claConfig objects held in fields, muting themselves through eventcombobox while lists are
 * rebuilt. f_Etape_Suivante and f_Etape_Precedente move between the step panels. Saving validates
 * the controls, writes an encrypted row back to the XML file, may delete the rule's referential
 * file, and can back up both sources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElriTor.Datasets;
using CalreVo.Kernel;
 
using CalreVo.Controls;
using System.Drawing.Drawing2D;
 

namespace ElriTor
{
    public partial class frmModificationSynchronisation : Form
    {
        /// <summary>
        /// User controls returned by the connectors for contacts and events. Steps 2 and 3 place
        /// the pair that matches the data type into the flow layout panels, and saving calls their
        /// Validate, Save and ShouldResetReference.
        /// </summary>
        VDS_UserControl _usrContactSource1;
        VDS_UserControl _usrContactSource2;
        VDS_UserControl _usrEventSource1;
        VDS_UserControl _usrEventSource2;

        /// <summary>
        /// Live connectors for the two selected sources. Whenever a combo selection no longer
        /// matches a connector's GUID, that connector is unsubscribed from f_LogErreur, disposed
        /// and replaced through _FenetreParent.getConnecteur.
        /// </summary>
        private ISource _oSource1;
        private ISource _oSource2;
        /// <summary>
        /// Per-source configuration passed to Configure and to the user controls' Load. Setting
        /// Config to null marks a source as changed, so leaving step 1 rebuilds it from an empty
        /// string.
        /// </summary>
        private claConfig _Config1;
        private claConfig _Config2;

        /// <summary>
        /// Backing dictionaries for the three combos, bound through BindingSource with Value
        /// displayed and Key as the value. f_RemplirSource clears and refills the source
        /// dictionaries in place.
        /// </summary>
        private Dictionary<Guid, string> dictComboboxSource1 = new Dictionary<Guid, string>();
        private Dictionary<Guid, string> dictComboboxSource2 = new Dictionary<Guid, string>();
        private Dictionary<eTypeDonnee, string> dictComboboxTypedonnee = new Dictionary<eTypeDonnee, string>();

        /// <summary>
        /// Parent form that supplies the connector list, creates connectors, keeps the general
        /// journal and holds the grid refreshed after saving.
        /// </summary>
        private frmMain _FenetreParent;
        /// <summary>
        /// Stays false until the source 2 SelectedIndexChanged handler has run once. Until then the
        /// data-type handler and the source 1 list rebuild do nothing.
        /// </summary>
        Boolean _blnSource2Initialisee = false;         
        /// <summary>
        /// When false, the source combo handlers and the date checkbox handler skip their work. It
        /// is cleared around programmatic rebinds so those do not recreate connectors or overwrite
        /// configs.
        /// </summary>
        Boolean eventcombobox = true;

        /// <summary>
        /// Cipher built on the shared key and vector for the config strings stored in the rule row.
        /// Each call leaves its result in ChaineEncryptee or ChaineDecryptee, so the result must be
        /// read right after the call.
        /// </summary>
        CalreVo.Kernel.ClaCryptographie _ClasseCode;

        /// <summary>
        /// Wizard position: 0 before the first step is shown, then 1 to 3, where step n uses
        /// _tabpanelEtape[n - 1].
        /// </summary>
        Int32 _intEtapeCourante = 0;
        Int32 _intEtapeSuivante = 0;
        Int32 _intEtapePrecedente = 0;
        /// <summary>
        /// Highest step number. Reaching it shows Enregistrer in place of Suivant.
        /// </summary>
        Int32 _ctEtapeMaximum = 3;

        /// <summary>
        /// Step panels in step order, filled in f_Formulaire_Initialiser.
        /// </summary>
        List<Panel> _tabpanelEtape;

        /// <summary>
        /// Id of the rule being edited, used in the referential file name. A new rule takes the
        /// id of its row once the row is added.
        /// </summary>
        Int32 _regleSync = 0;

        /// <summary>
        /// Bounds for dates written to the rule. A start date with no limit is stored as
        /// _DBMinValue, 1 January 1753.
        /// </summary>
        DateTime _DBMinValue = new DateTime(1753, 1, 1);
        DateTime _DBMaxValue = new DateTime(9999, 12, 31);
        /// <summary>
        /// Mouse position captured on MouseDown and used as the reference while dragging the form.
        /// </summary>
        Point _lastPoint = new Point();

        /// <summary>
        /// True when creating a rule. It offers the backup option, assigns Ordre and a new row id
        /// on save, and skips the reset warning.
        /// </summary>
        Boolean _blnNouveau;
        /// <summary>
        /// Rule id passed by the caller. f_Formulaire_Initialiser copies it into _regleSync for an
        /// existing rule, and a negative value makes it select the first sources instead of stored
        /// GUIDs.
        /// </summary>
        Int32 _IndexdeModification = 0;

        /// <summary>
        /// Rules dataset read from, or created at, _Filename. Saving rewrites the whole file.
        /// </summary>
        ds_DataSetSynchro _synchro;
        string _Filename;


        /// <summary>
        /// Sets wait cursors on this form and the parent, then builds the cipher, dataset and panel
        /// list. The rules file is loaded, or written out empty when missing, so later WriteXml and
        /// FindByid_regle_sync calls have a file and a table to work on.
        /// </summary>
        public frmModificationSynchronisation(frmMain P_FenetreOrigine, Boolean p_New, Int32 p_IndexaModifier)
        {
            this.Cursor = Cursors.WaitCursor;
            _FenetreParent = P_FenetreOrigine;
            _FenetreParent.Cursor = Cursors.WaitCursor;

            InitializeComponent();
 
            _ClasseCode = new CalreVo.Kernel.ClaCryptographie(CalreVo.Kernel.ClaCryptographie.CLE_PARTAGEE, CalreVo.Kernel.ClaCryptographie.VECTEUR_PARTAGE);
            _synchro = new ds_DataSetSynchro();
            _tabpanelEtape = new List<Panel>();

            _blnNouveau = p_New;
            // this.Text is set before f_Formulaire_Initialiser because every step title is built
            // from it.
            if (!_blnNouveau)
            {
                this.Text = "Modification de la configuration N°" + p_IndexaModifier.ToString();
            }
            else
            {
                this.Text = "Création d'une nouvelle configuration";
            }

            _Filename = frmMain.FichierRegles;
            if (System.IO.File.Exists(_Filename))
            {
                _synchro.ReadXml(_Filename);
            }
            else
            {
                _synchro.WriteXml(_Filename);
            }

            // Must be set before f_Formulaire_Initialiser, which reads it to choose the row and
            // the initial source selection.
            _IndexdeModification = p_IndexaModifier;

            f_Formulaire_Initialiser();

            this.Cursor = Cursors.Default;
            _FenetreParent.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Cercle le forumlaire
        /// </summary>

        private void frmModificationSynchronisation_Load(object sender, EventArgs e)
        {
            // Builds an outline path whose top-right and bottom-left corners are 120-pixel arcs
            // and draws it in black onto the background image. The path then becomes the window
            // Region, so everything outside it is clipped from the borderless form.
            this.SuspendLayout();

            GraphicsPath gp = new GraphicsPath();
            gp.AddLine(0, 0, this.Width, 0);
            gp.AddArc(new Rectangle(this.Width - 120, 0, 120, 120), -90, 90);
            gp.AddLine(this.Width, 0, this.Width, this.Height);
            gp.AddLine(this.Width - 120, this.Height, 120, this.Height);
            gp.AddArc(new Rectangle(0, this.Height - 120, 120, 120), 90, 90);
            gp.AddLine(0, 0, this.Height, 0);

            // Graphics.FromImage draws straight into the background image object, so the outline
            // becomes part of the picture the form paints.
            Graphics g = Graphics.FromImage(base.BackgroundImage);
            Pen pen = new Pen(Brushes.Black, 2);
            g.DrawPath(pen, gp);
            g.DrawImage(base.BackgroundImage, new Point(0, 0));
            pen.Dispose();
            g.Dispose();

            base.Region = new Region(gp);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            gp.Dispose();

            this.ResumeLayout(false);
        }
        
            /// <summary>
            /// Rebuilds the source 1 list without P_GuidExclu, which is the GUID selected in list
            /// 2.
            /// </summary>
            private void f_SupprimerSource1(Guid P_GuidExclu)
            {
                // List 1 is only rebuilt once the source 2 handler has run at least once and set
                // _blnSource2Initialisee.
                if (_blnSource2Initialisee)
                {
                    f_RemplirSource(P_GuidExclu, 1,getSensSynchro(), dictComboboxSource1);
                }
            }


            /// <summary>
            /// Rebuilds the source 2 list without P_GuidExclu, which is the GUID selected in list
            /// 1. Unlike f_SupprimerSource1, it runs unconditionally.
            /// </summary>
            private void f_SupprimerSource2(Guid P_GuidExclu)
            {
                f_RemplirSource(P_GuidExclu, 2, getSensSynchro(), dictComboboxSource2);
            }

            /// <summary>
            /// Maps the radio buttons to a direction. Only a checked one-way button gives OneWay,
            /// so with neither button checked the result is TwoWays.
            /// </summary>
            private eWaysInterface getSensSynchro()
            {
                if (rdo_1Way.Checked == true)
                {
                    return eWaysInterface.OneWay;
                }
                else
                {
                    return eWaysInterface.TwoWays;
                }
 
            }

            /// <summary>
            /// Reads the data-type combo value as eTypeInterface. Other methods read the same value
            /// as eTypeDonnee, and f_Formulaire_Initialiser casts the stored Type_Donnee_Id to
            /// both.
            /// </summary>
            private eTypeInterface getTypeSynchro()
            {
                return 	(eTypeInterface)cbo_TypeDonnee.SelectedValue;	

            }
            /// <summary>
            /// Rebuilds one source combo from the parent's connectors, ordered by Order, and tries
            /// to keep its current selection. Example: connectors A, B and C in that order, with B
            /// OneWay for the chosen type. List 2 excluding A gets only C, while list 1 excluding C
            /// gets A and B.
            /// </summary>
            private void f_RemplirSource(Guid P_GuidExclu, Int32 p_numSource, eWaysInterface p_Sens, Dictionary<Guid, string> p_dictComboboxSource)
            {
                Int32 i = 0;
                Guid UID = Guid.Empty;
                Boolean blnSelectionMemorisee = false;
                Boolean blnAvantSelection = true;

                VSComboBox comboBox;

                //-- Deux concernent la liste déroulante de la première source
                //-- Une concerne la liste déroulante de la seconde source
                //-- Un cas particulier existe lorsque l'on modifie une configuration
                //-- Ainsi la première source de la liste déroulante est celle de la configuration
                //-- La seconde liste déroulante est remplie conformément à cette source
                //-- La seconde source est aussi récupérée lors de l'initialisation
                //-- Le cas des sources sont donc gérées //

                //Quelle liste déroulante faut il remplir ?	
                if (p_numSource == 1)
                {
                    comboBox = cbo_Source1;
                }
                else
                {
                    comboBox = cbo_Source2;
                }

                // Memorisation de la source selectionnée
                if (comboBox.SelectedValue != null)
                    if (P_GuidExclu != (Guid)(comboBox.SelectedValue))
                    {
                        UID = (Guid)(comboBox.SelectedValue);
                        blnSelectionMemorisee = true;
                    }

                // The same dictionary instance stays bound; it is emptied here and rebound below.
                p_dictComboboxSource.Clear();

                    // P_GuidExclu is the source already chosen in the other list; it is left out so a
                    // rule never pairs a source with itself.
                    var listSource = _FenetreParent.Connecteurs.Values.OrderBy(Source => Source.Order);
                    foreach (var C in listSource)
                    {
                        ISource S;
                        // Each connector is looked up again by GUID. Only connectors that are
                        // found and implement the current data type are listed.
                        var monSource = _FenetreParent.Connecteurs.TryGetValue(C.GUID, out S);

                        if (monSource && (P_GuidExclu != S.GUID) && (S.ImplementInterface(getTypeSynchro())))
                        {
                            // List 2 never offers a connector whose interface for this data type
                            // is OneWay. List 1 offers any connector that implements the type,
                            // except P_GuidExclu.
                            if ((p_numSource != 2) || (!(S.InterfaceWays(getTypeSynchro()) == eWaysInterface.OneWay)))
                            {
                                p_dictComboboxSource.Add(C.GUID, S.Name);
                                if (blnSelectionMemorisee == true)
                                {
                                    if (UID == C.GUID)
                                        blnAvantSelection = false;
                                    if (blnAvantSelection == true)
                                        i += 1;
                                }
                            }
                        }
                    }

                    // Handlers are muted while the data source and selection change, so the rebind
                    // neither replaces connectors nor triggers a rebuild of the other list.
                    eventcombobox = false;
                    comboBox.DataSource = new BindingSource(p_dictComboboxSource, null);
                    comboBox.DisplayMember = "Value";
                    comboBox.ValueMember = "Key";
                    comboBox.SelectedValue = "Key";

                    // Restoring a GUID that is no longer listed leaves SelectedValue null, which
                    // falls back to the first entry.
                    if (blnSelectionMemorisee == true)
                    {
                        comboBox.SelectedValue = UID;
                        if (comboBox.SelectedValue == null) comboBox.SelectedIndex = 0;
                    }
                    else
                        comboBox.SelectedIndex = 0;
                    eventcombobox = true;
                
            }
            /// <summary>
            /// Changement de source 1
            /// </summary>

            private void vsComboBoxSource1_SelectedIndexChanged(object sender, EventArgs e)
            {
                // Acts only when unmuted. It swaps connector 1 if its GUID changed, rebuilds list
                // 2 without the new source 1 and resets the direction options. It then brings
                // connector 2 in line with whatever list 2 now selects.
                if (eventcombobox == true)
                {
                    // Clearing _Config1.Config makes the step 1 transition in f_Etape_Suivante
                    // start the new source from an empty configuration.
                    if ((_oSource1 != null) && (_oSource1.GUID != (Guid)cbo_Source1.SelectedValue))
                    {
                        _oSource1.LogError -= f_LogErreur;
                        _oSource1.Dispose();
                        _oSource1 = null;
                        _Config1.Config = null;
                    }
                    
                    if (_oSource1 == null)
                    {
                        _oSource1 = _FenetreParent.getConnecteur((Guid)cbo_Source1.SelectedValue);
                        _oSource1.LogError += f_LogErreur;
                    }

                    //Mettre a jour la liste des sources disponibles (supprimmer le nom de la seconde source)
                    if (cbo_Source1.SelectedValue == null)
                        f_SupprimerSource2(Guid.Empty);
                    else
                        f_SupprimerSource2((Guid)cbo_Source1.SelectedValue);


                    // Runs after connector 1 has been replaced, so the OneWay test reads the new
                    // source's capability.
                    f_GestionSensSynchro(true);

                    // On vérifie qu'on n'a pas déjà initialisé ou qu'on a pas changé de forumule
                    if (_oSource2 != null)
                    {
                        // List 2 was rebuilt with its handler muted, so its selection may have
                        // moved to another connector without the source 2 handler running.
                        // Connector 2 is brought back in line here.
                        if (_oSource2.GUID != (Guid)cbo_Source2.SelectedValue)
                        {

                            _oSource2.LogError -= f_LogErreur;
                            _oSource2.Dispose();
                            _oSource2 = null;
                            _Config2.Config = null;
                        }
                    }

                    if (_oSource2 == null)
                    {
                        _oSource2 = _FenetreParent.getConnecteur((Guid)cbo_Source2.SelectedValue);
                        _oSource2.LogError += f_LogErreur;
                    }
                }
            }

            /// <summary>
            /// Sets the direction radio buttons from source 1's capability for the current type.
            /// Every call in this form passes true, so the _blnNouveau test never limits it.
            /// </summary>
            private void f_GestionSensSynchro(Boolean p_blnForce)
            {
 
                if (_blnNouveau || p_blnForce)
                {
                    // A source 1 that only supports one direction forces OneWay and disables the
                    // two-way option. Otherwise both options stay available and two-way is
                    // preselected.
                    if ((_oSource1 != null) && (_oSource1.InterfaceWays(getTypeSynchro()) == eWaysInterface.OneWay))
                    {
                        // Checking a radio button fires its CheckedChanged handler, which swaps
                        // the direction picture.
                        rdo_1Way.Enabled = true;
                        rdo_2Way.Enabled = false;
                        rdo_1Way.Checked = true;
                    }
                    else
                    {
                        rdo_1Way.Enabled = true;
                        rdo_2Way.Enabled = true;
                        rdo_2Way.Checked = true;
                    }
                }

            }

            /// <summary>
            /// Changement de source 2
            /// </summary>

            private void vsComboBoxSource2_SelectedIndexChanged(object sender, EventArgs e)
            {
                // Swaps connector 2 if its GUID changed and rebuilds list 1 without it. It then
                // brings connector 1 in line with list 1 and fetches source 1's contact and event
                // controls. Nothing happens when list 2 has no selection.
                if (eventcombobox == true)
                {
                    if (cbo_Source2.SelectedValue != null)
                    {
                        // On vérifie qu'on n'a pas déjà initialisé ou qu'on a pas changé de forumule
                        if ((_oSource2 != null) && (_oSource2.GUID != (Guid)cbo_Source2.SelectedValue))
                        {

                            _oSource2.LogError -= f_LogErreur;
                            _oSource2.Dispose();
                            _oSource2 = null;
                            // _Config2 is tested for null because this handler can run during
                            // f_Formulaire_Initialiser, before _Config1 and _Config2 are created.
                            if (_Config2 != null)
                            {
                                _Config2.Config = null;
                            }
                        }

                        if (_oSource2 == null)
                        {
                            _oSource2 = _FenetreParent.getConnecteur((Guid)cbo_Source2.SelectedValue);
                            _oSource2.LogError += f_LogErreur;
                        }


                        //Mettre a jour la liste des sources disponibles (supprimmer le nom de la première source)
                        f_SupprimerSource1((Guid)cbo_Source2.SelectedValue);

                        // On vérifie qu'on n'a pas déjà initialisé ou qu'on a pas changé de forumule
                        if ((_oSource1 != null) && (_oSource1.GUID != (Guid)cbo_Source1.SelectedValue))
                        {

                            _oSource1.LogError -= f_LogErreur;
                            _oSource1.Dispose();
                            _oSource1 = null;
                            if (_Config1 != null)
                            {
                                _Config1.Config = null;
                            }
                        }

                        if (_oSource1 == null)
                        {
                            _oSource1 = _FenetreParent.getConnecteur((Guid)cbo_Source1.SelectedValue);
                            _oSource1.LogError += f_LogErreur;
                        }

                        // Only source 1's controls are fetched here; the step 1 transition in
                        // f_Etape_Suivante fetches all four again.
                        _usrContactSource1 = _oSource1.getUSerControlContact();
                        _usrEventSource1 = _oSource1.getUSerControlEvent();
                    }
                }
                // _blnSource2Initialisee is set even when eventcombobox mutes the handler body. Any
                // SelectedIndexChanged on source 2 therefore enables the source 1 rebuild in
                // f_SupprimerSource1 and the data-type handler.
                _blnSource2Initialisee =true;
            }


            /// <summary>
            /// Forwards a connector's LogError to the parent journal, joining source and code with
            /// a colon, and uses the status Process_Erreur.
            /// </summary>
            private void f_LogErreur(object sender, ErrorEvenArgs e)
            {
                _FenetreParent.JournalGeneral(e.ErrorSource + " : " + e.ErrorCode, e.ErrorMessage, eSyncStatus.Process_Erreur);

            }


            /// <summary>
            /// Changement du sens de synchronisation
            /// </summary>

            private void radioButton2Way_CheckedChanged(object sender, EventArgs e)
            {
                // Runs on every CheckedChanged of the two-way button, whether it was checked or
                // cleared, without reading Checked. A new Bitmap copy of the resource is shown at
                // 32 by 16, and the previous image is disposed only once it is no longer
                // displayed.
                pic_SensSynchro.SizeMode = PictureBoxSizeMode.StretchImage;
                Bitmap btm = new Bitmap(Properties.Resources.synchro_bidirection_16);                
                pic_SensSynchro.ClientSize = new Size(32, 16);
                Image imgAncienne = pic_SensSynchro.Image;
                pic_SensSynchro.Image = btm;
                if (imgAncienne != null) imgAncienne.Dispose();
            }


            private void radioButton1Way_CheckedChanged(object sender, EventArgs e)
            {
                // Same image swap as the two-way handler, using the one-way picture.
                pic_SensSynchro.SizeMode = PictureBoxSizeMode.StretchImage;
                Bitmap btm = new Bitmap(Properties.Resources.synchro_monodirection_16);
                pic_SensSynchro.ClientSize = new Size(32, 16); // Forcing new size
                Image imgAncienne = pic_SensSynchro.Image;
                pic_SensSynchro.Image = btm;
                if (imgAncienne != null) imgAncienne.Dispose();
            }


            /// <summary>
            /// Annuler et fermer la fenêtre
            /// </summary>

            private void button1_Click(object sender, EventArgs e)
            {
                // Closes the form without saving anything.
                Close();
            }

            /// <summary>
            /// Leaving step 2 requires source 1's control for the current type to validate; a
            /// failed check keeps the wizard on step 2. Focus then goes to the control with the
            /// lowest TabIndex in the new step.
            /// </summary>
            private void btn_Suivant_Click(object sender, EventArgs e)
            {

                if (_intEtapeCourante == 2)
                {
                switch (getTypeSynchro())
                {
                    case eTypeInterface.Contacts:
                        if (!_usrContactSource1.Validate())
                        {
                            return;
                        }
                        break;
                    case eTypeInterface.Events:
                        if (!_usrEventSource1.Validate())
                        {
                            return;
                        }
                        break;
                }
                }

                f_Etape_Suivante();
                f_Etape_Active_Controle(_intEtapeCourante);
            }

            private void f_MiseEnForme()
            {
                // Titles both group boxes with the connector descriptions and places the matching
                // user controls. It needs both connectors and the controls fetched during the step
                // 1 transition.
                groupBoxSource1.Text = _oSource1.Description;
                groupBoxSource2.Text = _oSource2.Description;
                f_Configuration(flowLayoutPanelSource1, flowLayoutPanelSource2);
            }


            private void f_Configuration(FlowLayoutPanel P_Source1, FlowLayoutPanel P_Source2)
            {
                // Agenda controls are also made visible and brought to the front; contact controls
                // are only added.
                switch ((eTypeDonnee)cbo_TypeDonnee.SelectedValue)
                {
                    case eTypeDonnee.Agenda:
                        P_Source1.Controls.Add(_usrEventSource1);
                        P_Source2.Controls.Add(_usrEventSource2);
                        _usrEventSource1.Visible = true;
                        _usrEventSource1.BringToFront();
                        _usrEventSource2.Visible = true;
                        _usrEventSource2.BringToFront();
                        break;
                    case eTypeDonnee.Contact:
                        P_Source1.Controls.Add(_usrContactSource1);
                        P_Source2.Controls.Add(_usrContactSource2);
                        break;
                }
            }

            /// <summary>
            /// Annuler et fermer la fenêtre
            /// </summary>

            private void button1_Click_1(object sender, EventArgs e)
            {
                // Same close-without-saving action as button1_Click.
                Close();
            }


            /// <summary>
            /// Bouton Enregistrer Validé
            /// </summary>

            private void button2_Click(object sender, EventArgs e)
            {

                // Saves after the checks in f_DoisJeEnregistrer, without the step 3 source 2 check
                // or the backup that btn_Enregistrer_Click adds. f_Enregistrement closes the form
                // before the parent grid is refreshed.
                if (f_DoisJeEnregistrer((eTypeDonnee)cbo_TypeDonnee.SelectedValue))
                {
                    f_Enregistrement();
                    _FenetreParent.Refresh_Grille();

                }
            }


            /// <summary>
            /// Returns false when either user control for the type fails Validate, or when the user
            /// declines the reset warning. The warning is still asked after a failed validation,
            /// and its answer can only turn the result to false.
            /// </summary>
            private Boolean f_DoisJeEnregistrer(eTypeDonnee P_TypeDonnee)
            {
                Boolean _Enregistrement = true;

                switch (P_TypeDonnee)
                {
                    case eTypeDonnee.Agenda:

                        // Saving needs both controls to validate.
                        if ((!_usrEventSource1.Validate()) || (!_usrEventSource2.Validate()))
                        {
                            _Enregistrement = false;
                        }
                        break;
                    case eTypeDonnee.Contact:
                        if ((!_usrContactSource1.Validate()) || (!_usrContactSource2.Validate()))
                        {
                            _Enregistrement = false;
                        }
                        break;

                }

                // The reset warning appears when an existing agenda rule is edited and the
                // start-limit checkbox or date differs from the stored row: f_Enregistrement then
                // resets the referential.
                if ((!_blnNouveau) && (getTypeSynchro() != eTypeInterface.Contacts))
                {
                    // _regleSync holds the edited rule's id here; f_Formulaire_Initialiser sets
                    // it.
                    ElriTor.Datasets.ds_DataSetSynchro.dt_REGLE_DE_SYNCHRONISATIONRow P_drw_Reglesynchronisation = _synchro.dt_REGLE_DE_SYNCHRONISATION.FindByid_regle_sync(_regleSync);

                    if ((chk_DatesLimites.Checked != P_drw_Reglesynchronisation.IsDateDebutLimited) || (P_drw_Reglesynchronisation.LimiteDateDebut != dte_StartLimitation.BoxDate))
                    {
                        if (MessageBox.Show("Les modifications que vous avez apportées, entraineront la réinitialisation du référentiel.\n\r Etes-vous sûr de vouloir poursuivre ?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                        {
                            _Enregistrement = false;
                        }
                    }
                }

                return _Enregistrement;

            }


            /// <summary>
            /// Writes the wizard state into a rule row and saves the rules file. The local _Config1
            /// and _Config2 declared here hide the fields of the same name, so all code below works
            /// on the configs returned by the user controls' Save and leaves the form's fields
            /// untouched.
            /// </summary>
            private void f_Enregistrement()
            {
                claConfig _Config1 = null;
                claConfig _Config2 = null;

                Int32 _Ordre = 1;
                Boolean _StartDateReferentiel = false;

                // For a type other than Agenda or Contact, nothing is saved and the form stays
                // open.
                switch ((eTypeDonnee)cbo_TypeDonnee.SelectedValue)
                {
                    case eTypeDonnee.Agenda:
                        _Config1 = _usrEventSource1.Save();
                        _Config2 = _usrEventSource2.Save();
                        break;
                    case eTypeDonnee.Contact:
                        _Config1 = _usrContactSource1.Save();
                        _Config2 = _usrContactSource2.Save();
                        break;
                    default:
                        return;
                }

                //Enregistrer dans dataset
                ds_DataSetSynchro.dt_REGLE_DE_SYNCHRONISATIONRow Drw_Reglesynchronisation = null;
                if (_blnNouveau)
                {
                    // A new rule goes after the highest Ordre: with a maximum of 4, the row gets
                    // 5. With no rows, _Ordre stays 1, so the first rule gets 2.
                    if (_synchro.dt_REGLE_DE_SYNCHRONISATION.Rows.Count > 0)
                    {
                        _Ordre =Convert.ToInt16(_synchro.dt_REGLE_DE_SYNCHRONISATION.Compute("MAX(Ordre)", ""));
                    }
                    
                    Drw_Reglesynchronisation = _synchro.dt_REGLE_DE_SYNCHRONISATION.Newdt_REGLE_DE_SYNCHRONISATIONRow();
                    
                    _Ordre += 1;
                    Drw_Reglesynchronisation.Ordre = (short)_Ordre;
                }
                else
                {
                    // An existing rule is updated in place, found by its id.
                    Drw_Reglesynchronisation = _synchro.dt_REGLE_DE_SYNCHRONISATION.FindByid_regle_sync(_regleSync);
                }

                // Connectors are configured with the saved configs before their GUID and
                // Description are copied into the row.
                _oSource1.Configure(_Config1);
                _oSource2.Configure(_Config2);

                Drw_Reglesynchronisation.Sens = Convert.ToByte(getSensSynchro());
                Drw_Reglesynchronisation.Type_Donnee_Id = Convert.ToByte( getTypeSynchro());

                Drw_Reglesynchronisation.GUID_S1 = _oSource1.GUID.ToString();
                Drw_Reglesynchronisation.GUID_S2 = _oSource2.GUID.ToString();

                // The output property is read right after each call, since the second call
                // overwrites it.
                _ClasseCode.EncrypteChaine(_Config1.Config);
                Drw_Reglesynchronisation.Config_S1 = _ClasseCode.ChaineEncryptee;
                _ClasseCode.EncrypteChaine(_Config2.Config);
                Drw_Reglesynchronisation.Config_S2 = _ClasseCode.ChaineEncryptee;

                Drw_Reglesynchronisation.Nom_Complet_S1 = _oSource1.Description;
                Drw_Reglesynchronisation.Nom_Complet_S2 = _oSource2.Description;


                // A changed start limit is detected before the row is overwritten below. It counts
                // as changed when the checkbox differs from IsDateDebutLimited, or when a stored
                // date differs from the box. A null stored date with the same checkbox state
                // counts as unchanged.
                if (!_blnNouveau)
                {
                    if ((chk_DatesLimites.Checked != Drw_Reglesynchronisation.IsDateDebutLimited) ||
                        ((!Drw_Reglesynchronisation.IsLimiteDateDebutNull()) && Drw_Reglesynchronisation.LimiteDateDebut != dte_StartLimitation.BoxDate))
                    {
                        _StartDateReferentiel = true;
                    }
                }

                // The limit goes into the row and into both configs, which are passed to Configure
                // again below. With no limit, the date is _DBMinValue.
                if (chk_DatesLimites.Checked)
                {
                    Drw_Reglesynchronisation.IsDateDebutLimited = true;
                    Drw_Reglesynchronisation.LimiteDateDebut = dte_StartLimitation.BoxDate;
                    _Config1.StartDateLimitation = true;
                    _Config2.StartDateLimitation = true;
                    _Config1.StartDate = dte_StartLimitation.BoxDate;
                    _Config2.StartDate = dte_StartLimitation.BoxDate;
                }
                else
                {
                    Drw_Reglesynchronisation.IsDateDebutLimited = false;
                    Drw_Reglesynchronisation.LimiteDateDebut = _DBMinValue;
                    _Config1.StartDateLimitation = false;
                    _Config2.StartDateLimitation = false;
                    _Config1.StartDate = _DBMinValue;
                    _Config2.StartDate = _DBMinValue;
                }

                _oSource1.Configure(_Config1);
                _oSource2.Configure(_Config2);

                // A new row gets its id from the table when it is added. _regleSync takes that id
                // so f_getNomFichierReferentiel below names this rule's file.
                if (_blnNouveau)
                {
                    _synchro.dt_REGLE_DE_SYNCHRONISATION.Adddt_REGLE_DE_SYNCHRONISATIONRow(Drw_Reglesynchronisation);
                    _regleSync = Drw_Reglesynchronisation.id_regle_sync;
                }

                // Marks the row as unchanged in the dataset; WriteXml below still writes its
                // current values.
                Drw_Reglesynchronisation.AcceptChanges();

                // The referential file is deleted and Statut reset to NoStatus when the start limit
                // changed or either source asks for a reset.
                if ((_StartDateReferentiel) || (((eTypeDonnee)cbo_TypeDonnee.SelectedValue == eTypeDonnee.Agenda) && (_usrEventSource1.ShouldResetReference || _usrEventSource2.ShouldResetReference)) || (((eTypeDonnee)cbo_TypeDonnee.SelectedValue == eTypeDonnee.Contact) && (_usrContactSource1.ShouldResetReference || _usrContactSource2.ShouldResetReference)))
                {
                    f_SuppFichierReferentiel(f_getNomFichierReferentiel());
                    //ChangementStatut
                    Drw_Reglesynchronisation.Statut = (byte)eSyncStatus.NoStatus;
                    Drw_Reglesynchronisation.AcceptChanges();
                }
                

                // The whole dataset is written back to the rules file and the form closes.
                // btn_Enregistrer_Click keeps running after this returns, including the backup.
                _synchro.WriteXml(_Filename);
                Close();

            }


            /// <summary>
            /// Always returns 0.
            /// </summary>
            private Int32 f_DirectPlanningSource()
            {
                return 0;

            }

            /// <summary>
            /// Fills the form from the stored row, or for a new rule with the type Agenda. It then
            /// creates and configures both connectors, fetches the user controls for the type, sets
            /// the direction and shows step 1. Handlers are muted while the combos are bound, then
            /// unmuted so the final selections run them. The connectors those handlers create are
            /// replaced at the end by the ones for the chosen GUIDs.
            /// </summary>
            private void f_Formulaire_Initialiser()
            {

                //Chargement de la liste des connecteurs installes (passes dans le constructeur)
                Guid GUIDSource1 = Guid.Empty;
                Guid GUIDSource2 = Guid.Empty;

                ElriTor.Datasets.ds_DataSetSynchro.dt_REGLE_DE_SYNCHRONISATIONRow P_drw_Reglesynchronisation = null;
                eTypeDonnee _TypeDonnee = eTypeDonnee.Contact;
                eTypeInterface _TypeInterface = eTypeInterface.Contacts;
                String _ChaineConfig1 = string.Empty;
                String _ChaineConfig2 = string.Empty;
                eWaysInterface _Ways = eWaysInterface.TwoWays;
                // Muting matters before chk_DatesLimites is set below. With handlers live, its
                // CheckedChanged would overwrite the stored date with the first day of the year
                // and write to _Config1, which does not exist yet.
                eventcombobox = false;
 
                if (!_blnNouveau)
                {
                    _regleSync = _IndexdeModification;
                    P_drw_Reglesynchronisation = _synchro.dt_REGLE_DE_SYNCHRONISATION.FindByid_regle_sync(_regleSync);

                    //Donneés pour la Source_1

                    if (P_drw_Reglesynchronisation.GUID_S1.Trim().Length > 0)
                        GUIDSource1 = new Guid(P_drw_Reglesynchronisation.GUID_S1);

                    //Donneés pour la Source_2
                    if (P_drw_Reglesynchronisation.GUID_S2.Trim().Length > 0)
                        GUIDSource2 = new Guid(P_drw_Reglesynchronisation.GUID_S2);

                    // Type_Donnee_Id is read both as eTypeDonnee and as eTypeInterface.
                    _TypeDonnee = (eTypeDonnee)P_drw_Reglesynchronisation.Type_Donnee_Id;
                    _TypeInterface = (eTypeInterface)P_drw_Reglesynchronisation.Type_Donnee_Id;
                    _ChaineConfig1 = P_drw_Reglesynchronisation.Config_S1;
                    _ChaineConfig2 = P_drw_Reglesynchronisation.Config_S2;
                    _Ways = (eWaysInterface)P_drw_Reglesynchronisation.Sens;

                    if (P_drw_Reglesynchronisation.IsDateDebutLimited)
                    {
                        chk_DatesLimites.Checked = true;
                        //On doit vérifier si la colonne contient la valeur null
                        if (!P_drw_Reglesynchronisation.IsLimiteDateDebutNull())
                        {
                            // A limited rule with a null date leaves the date box at its current
                            // value.
                            dte_StartLimitation.BoxDate = P_drw_Reglesynchronisation.LimiteDateDebut;
                        }
                    }
                    else
                    {
                        chk_DatesLimites.Checked = false;
                        dte_StartLimitation.BoxDate = _DBMinValue;
                    }

 
                    //Backup
                    chk_Backup.Visible = false;
                }
                else
                {
                    // A new rule starts on Agenda and keeps chk_Backup visible; an edited rule
                    // hides it above.
                    _TypeDonnee = eTypeDonnee.Agenda;
                }
                
                    // The date box is editable only while the limit checkbox is checked;
                    // chk_DatesLimites_CheckedChanged keeps the two in step afterwards.
                    dte_StartLimitation.ReadOnly = !(chk_DatesLimites.Checked);


                    //Combobox Typedonnee
                    Int32 j = 0;
                    Int32 k = 0;
                    // j becomes the position of _TypeDonnee in the enum's value order. For
                    // example, if it is the second value, j is 1.
                    foreach (eTypeDonnee e in Enum.GetValues(typeof(eTypeDonnee)))
                    {
                        dictComboboxTypedonnee.Add(e, e.ToString());
                        if (e == _TypeDonnee) j=k;
                        k++;
                    }
                    cbo_TypeDonnee.DataSource = new BindingSource(dictComboboxTypedonnee, null);
                    cbo_TypeDonnee.DisplayMember = "Value";
                    cbo_TypeDonnee.ValueMember = "Key";

                    // The decrypted strings become the Config of the claConfig objects built
                    // below.
                    _ClasseCode.DecrypteChaine(_ChaineConfig1);
                    _ChaineConfig1 = _ClasseCode.ChaineDecryptee;

                    _ClasseCode.DecrypteChaine(_ChaineConfig2);
                    _ChaineConfig2 = _ClasseCode.ChaineDecryptee;

                    //Construire la liste des sources enregistrées
                    var listSource = _FenetreParent.Connecteurs.Values.OrderBy(Source => Source.Order);

                    // At first both lists hold every connector, with no type filter or exclusion.
                    // f_RemplirSource narrows them once the handlers run.
                    foreach (var S in listSource)
                    {
                        dictComboboxSource1.Add(S.GUID, S.Name);
                        dictComboboxSource2.Add(S.GUID, S.Name);
                    }

                    cbo_Source1.DataSource = new BindingSource(dictComboboxSource1, null);
                    cbo_Source1.DisplayMember = "Value";
                    cbo_Source1.ValueMember = "key";
                    cbo_Source1.SelectedValue = "key";

                    cbo_Source2.DataSource = new BindingSource(dictComboboxSource2, null);
                    cbo_Source2.DisplayMember = "Value";
                    cbo_Source2.ValueMember = "key";
                    cbo_Source2.SelectedValue = "key";

                 // From here on the source handlers respond again. The type handler reacts only
                 // once _blnSource2Initialisee has been set.
                 eventcombobox = true;
                    //Afficher la dernière config
                    cbo_TypeDonnee.SelectedValue = _TypeDonnee;
                    cbo_TypeDonnee.SelectedIndex = j;

                    // A non-negative index selects the stored GUIDs, which stay Guid.Empty when
                    // the row has none or the rule is new. A negative index selects the first
                    // source 1 entry and reads both selections back.
                    if (_IndexdeModification >= 0)
                    {
                        cbo_Source1.SelectedValue = GUIDSource1;
                        cbo_Source2.SelectedValue = GUIDSource2;
                    }
                    else
                    {
                        cbo_Source1.SelectedIndex = 0;
                        GUIDSource1 = (Guid)cbo_Source1.SelectedValue;
                        GUIDSource2 = (Guid)cbo_Source2.SelectedValue;
                    }


                    // The combo handlers above may already have created and subscribed
                    // connectors; they are released before the stored sources replace them.
                    if (_oSource1 != null) { _oSource1.LogError -= f_LogErreur; _oSource1.Dispose(); }
                    if (_oSource2 != null) { _oSource2.LogError -= f_LogErreur; _oSource2.Dispose(); }
                    // Each result is tested for null below before it is subscribed and configured.
                    _oSource1 = _FenetreParent.getConnecteur(GUIDSource1);
                    _oSource2 = _FenetreParent.getConnecteur(GUIDSource2);

                    // Both configs are created whether or not a connector was found. Later
                    // handlers such as chk_DatesLimites_CheckedChanged and
                    // dte_StartLimitation_Validated write to them without a null test.
                    _Config1 = new claConfig();

                    if (_oSource1 != null)
                    {
                        _oSource1.LogError += f_LogErreur;
                        _Config1.Numero_Source = 1;
                        _Config1.Ways = _Ways;
                        _Config1.TypeInterface = _TypeInterface;
                        _Config1.Config = _ChaineConfig1;
                        _oSource1.Configure(_Config1);
                    }

                    _Config2 = new claConfig();
                    if (_oSource2 != null)
                    {
                        _oSource2.LogError += f_LogErreur;
                        _Config2.Numero_Source = 2;
                        _Config2.Ways = _Ways;
                        _Config2.TypeInterface = _TypeInterface;
                        _Config2.Config = _ChaineConfig2;
                        _oSource2.Configure(_Config2);
                    }

                    // User controls are fetched only when both connectors exist, and only for the
                    // stored type; the step 1 transition fetches all four again.
                    if ((_oSource1 != null) && (_oSource2 != null))
                    {
                        switch (_TypeDonnee)
                        {
                            case eTypeDonnee.Agenda:
                                _usrEventSource1 = _oSource1.getUSerControlEvent();
                                _usrEventSource2 = _oSource2.getUSerControlEvent();
                                break;
                            case eTypeDonnee.Contact:
                                _usrContactSource1 = _oSource1.getUSerControlContact();
                                _usrContactSource2 = _oSource2.getUSerControlContact();
                                break;
                        }
                    }

                    // The direction stored with an existing rule is applied after the
                    // capability-based default, so it wins; a new rule keeps that default.
                    f_GestionSensSynchro(true);

                    if (!_blnNouveau)
                    switch (_Ways)
                    {
                        case eWaysInterface.OneWay:
                            rdo_1Way.Checked = true;
                            break;
                        case eWaysInterface.TwoWays:
                            rdo_2Way.Checked = true;
                            break;
                    }
                    eventcombobox = true;
                    // The panel index is the step number minus one.
                    _tabpanelEtape.Insert(0, pnl_Etape1);
                    _tabpanelEtape.Insert(1, pnl_Etape2);
                    _tabpanelEtape.Insert(2, pnl_Etape3);

                    _intEtapeCourante = 0;

                    // With _intEtapeCourante at 0, this skips the source checks and shows the
                    // panel, title and buttons of step 1.
                    f_Etape_Suivante();

                    // The backup wording follows the type the combo ended on.
                    switch (getTypeSynchro())
                    {
                        case eTypeInterface.Events:
                            chk_Backup.LabelText = "Faire une copie de sauvegarde initiale des agendas.";
                            break;
                        case eTypeInterface.Contacts:
                            chk_Backup.LabelText = "Faire une copie de sauvegarde initiale des contacts.";
                            break;
                    }            
            }


 

            /// <summary>
            /// Checks the current step and, when leaving step 1, rebuilds the connectors and user
            /// controls; it then shows the next step and runs its action. Exceptions inside the try
            /// are shown in a message box, but the wizard still advances. Only a failed
            /// f_Controle_Etape keeps it in place and returns false. Example: from step 1,
            /// _intEtapePrecedente becomes 1 and step 2 is shown.
            /// </summary>
            private Boolean f_Etape_Suivante()
            {
                //Controler this.
                this.Cursor = Cursors.WaitCursor;

                try
                {
                    if (!f_Controle_Etape(_intEtapeCourante))
                    {
                        this.Cursor = Cursors.Default;
                        return false;
                    }

                    _intEtapePrecedente = _intEtapeCourante;

                    // Leaving step 1 is where the source choices take effect. Connectors whose
                    // GUID no longer matches are replaced and their configs cleared.
                    if (_intEtapeCourante == 1)
                    {
                        // On vérifie qu'on n'a pas déjà initialisé ou qu'on a pas changé de forumule
                        if ((_oSource1 != null) && (_oSource1.GUID != (Guid)cbo_Source1.SelectedValue))
                        {
                            _oSource1.LogError -= f_LogErreur;
                            _oSource1.Dispose();
                            _oSource1 = null;
                            _Config1.Config = null;
                        }

                        // On vérifie qu'on n'a pas déjà initialisé ou qu'on a pas changé de forumule
                        if ((_oSource2 != null) && (_oSource2.GUID != (Guid)cbo_Source2.SelectedValue))
                        {
                            _oSource2.LogError -= f_LogErreur;
                            _oSource2.Dispose();
                            _oSource2 = null;
                            _Config2.Config = null;
                        }

                        if (_oSource1 == null)
                        {
                            _oSource1 = _FenetreParent.getConnecteur((Guid)cbo_Source1.SelectedValue);
                            _oSource1.LogError += f_LogErreur;
                        }

                        if (_oSource2 == null)
                        {
                            _oSource2 = _FenetreParent.getConnecteur((Guid)cbo_Source2.SelectedValue);
                            _oSource2.LogError += f_LogErreur;
                        }

                        // A null Config marks a replaced or never-configured source, which
                        // restarts from an empty string with the current type and direction. A
                        // kept source keeps its settings.
                        if (_Config1.Config == null)
                        {
                            _Config1.Config = string.Empty;
                            _Config1.Numero_Source = 1;
                            _Config1.TypeInterface = getTypeSynchro();
                            _Config1.Ways = getSensSynchro();
                        }
                        _oSource1.Configure(_Config1);

                        if (_Config2.Config == null)
                        {
                            _Config2.Config = string.Empty;
                            _Config2.Numero_Source = 2;
                            _Config2.TypeInterface = getTypeSynchro();
                            _Config2.Ways = getSensSynchro();
                        }
                        _oSource2.Configure(_Config2);

                        // All four controls are fetched again, so controls from an earlier pass
                        // are replaced.
                        _usrContactSource1 = _oSource1.getUSerControlContact();
                        _usrEventSource1 = _oSource1.getUSerControlEvent();

                        _usrContactSource2 = _oSource2.getUSerControlContact();
                        _usrEventSource2 = _oSource2.getUSerControlEvent();


                        // Throughout this form, eTypeInterface.Contacts goes with the contact user
                        // controls and eTypeInterface.Events with the event ones.
                        switch (getTypeSynchro())
                        {
                            case eTypeInterface.Contacts:
                                // Each Load is tried separately, so a failure in source 1 still
                                // lets source 2 load.
                                try
                                {
                                    _usrContactSource1.Load(_Config1);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                try
                                {
                                    _usrContactSource2.Load(_Config2);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                break;

                            case eTypeInterface.Events:
                                try
                                {
                                    _usrEventSource1.Load(_Config1);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                try
                                {
                                    _usrEventSource2.Load(_Config2);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message, "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                break;
                        }
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The first transition starts from step 0, which has no panel, so the previous
                // step is set to 1 instead.
                if (_intEtapePrecedente == 0)
                {
                    _intEtapePrecedente = 1;
                }
                // f_Etape_Active accepts every step, so the loop stops at once and the next step
                // is the current step plus 1.
                _intEtapeSuivante = _intEtapeCourante + 1;

                while (!(f_Etape_Active(_intEtapeSuivante)))
                {
                    _intEtapeSuivante += 1;
                }

                f_Affiche_Panel_Etape(_intEtapeSuivante);
                f_Affiche_Titre_Etape(_intEtapeSuivante);
                f_Positionne_Bouton_Etape(_intEtapeSuivante);
                _intEtapeCourante = _intEtapeSuivante;

                this.Cursor = Cursors.Default;

                // f_Action_Etape always returns true, so a completed move returns true.
                return f_Action_Etape(_intEtapeSuivante);
            }


            /// <summary>
            /// For steps 1 to 3, both source combos must have a selection; step 0 always passes.
            /// The warning is shown here, so callers only have to stop.
            /// </summary>
            private Boolean f_Controle_Etape(Int32 p_intEtape)
            {
                // Controle de l'étape

                if (p_intEtape > 0 & p_intEtape <= _ctEtapeMaximum)
                {

                    if ((cbo_Source1.SelectedValue == null) || (cbo_Source2.SelectedValue == null))
                    {
                        MessageBox.Show("Vous devez sélectionner les deux sources de la synchronisation avent de poursuivre...", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// Every step counts as active. This is what ends the loops in f_Etape_Suivante and
            /// f_Etape_Precedente at once.
            /// </summary>
            private Boolean f_Etape_Active(Int32 p_intEtape)
            {
                switch (p_intEtape)
                {
                    default:
                        return true;
                }
            }

            /// <summary>
            /// Hides the current step's panel, shows the target's and moves focus. Returning to
            /// step 1 empties both flow layout panels, so steps 2 and 3 re-add the user controls
            /// for whatever sources are chosen next.
            /// </summary>
            private void f_Affiche_Panel_Etape(Int32 p_intEtape)
            {
                if (_intEtapeCourante > 0 & _intEtapeCourante <= _ctEtapeMaximum)
                {
                    _tabpanelEtape[_intEtapeCourante - 1].Visible = false;
                }
                if (p_intEtape > 0 & p_intEtape <= _ctEtapeMaximum)
                {
                    _tabpanelEtape[p_intEtape - 1].Visible = true;

                    if (p_intEtape - 1 == 0) //On clean les deux panels.
                    {
                        flowLayoutPanelSource1.Controls.Clear();
                        flowLayoutPanelSource2.Controls.Clear();
                    }
                }
                f_Etape_Active_Controle(p_intEtape);
            }

            /// <summary>
            /// Focuses the child with the lowest TabIndex in the step's panel. Equal TabIndex
            /// values keep the first in collection order, and values of 10000 or more are never
            /// picked. p_intEtape must be 1 to 3 because it indexes _tabpanelEtape.
            /// </summary>
            private void f_Etape_Active_Controle(Int32 p_intEtape)
            {
                Control _conTemp = null;
                Int32 _tabIdxOld = 10000;
                foreach (Control conControle in _tabpanelEtape[p_intEtape - 1].Controls)
                {
                    if (_tabIdxOld > conControle.TabIndex)
                    {
                        _conTemp = conControle;
                        _tabIdxOld = conControle.TabIndex;
                    }
                }
                if (_conTemp != null)
                {
                    _conTemp.Focus();
                }
            }

            /// <summary>
            /// Applies per-step setup after the panel is shown. Steps 1 and 2 copy the current type
            /// and direction into both configs. Steps 2 and 3 describe the direction and data type
            /// in labels and place the user controls through f_MiseEnForme, but only when both
            /// connectors exist.
            /// </summary>
            private Boolean f_Action_Etape(Int32 p_intEtape)
            {
                if (p_intEtape > 0 & p_intEtape <= _ctEtapeMaximum)
                {
                    switch (p_intEtape)
                    {
                        case 1:
                            pnl_Etape1.Visible = true;
                            _Config1.TypeInterface = getTypeSynchro();
                            _Config2.TypeInterface = getTypeSynchro();
                            _Config1.Ways = getSensSynchro();
                            _Config2.Ways = getSensSynchro();
                            break;
                        case 2:
                            pnl_Etape2.Visible = true;
                            _Config1.TypeInterface = getTypeSynchro();
                            _Config2.TypeInterface = getTypeSynchro();
                            _Config1.Ways = getSensSynchro();
                            _Config2.Ways = getSensSynchro();
                            try
                            {
                                // Example: a two-way contact rule gives Synchronisation
                                // bidirectionnelle des contacts.
                                String grpSens;
                                if (rdo_2Way.Checked == true)
                                    grpSens = "bidirectionnelle";
                                else
                                    grpSens = "monodirectionnelle";


                                if ((_oSource1 != null) && (_oSource2 != null))
                                {
                                    groupBoxSource1.Visible = true;
                                    labelDescriptionNouvelleSynchro.Text = "Synchronisation ";
                                    labelDescriptionNouvelleSynchro.Text += grpSens;
                                    labelDescriptionNouvelleSynchro2.Text = "Synchronisation ";
                                    labelDescriptionNouvelleSynchro2.Text += grpSens;
                                    btn_Annuler.Visible = true;
                                    btn_Precedent.Visible = true;
                                    labelDescriptionNouvelleSynchro.Visible = true;
                                    labelDescriptionNouvelleSynchro2.Visible = true;

                                    switch ((eTypeDonnee)cbo_TypeDonnee.SelectedValue)
                                    {
                                        case eTypeDonnee.Agenda:
                                            labelDescriptionNouvelleSynchro.Text += " de l'agenda";
                                            labelDescriptionNouvelleSynchro2.Text += " de l'agenda";
                                            break;
                                        case eTypeDonnee.Contact:
                                            labelDescriptionNouvelleSynchro.Text += " des contacts";
                                            labelDescriptionNouvelleSynchro2.Text += " des contacts";
                                            break;
                                    }
                                    f_MiseEnForme();
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            break;

                        // Step 3 also swaps Suivant for Enregistrer. An unknown type leaves
                        // grpType empty and skips the layout.
                        case 3:
                            try
                            {
                                String grpSens;
                                String grpType = "";

                                switch ((eTypeDonnee)cbo_TypeDonnee.SelectedValue)
                                {
                                    case eTypeDonnee.Agenda:
                                        grpType = "Agenda";
                                        break;
                                    case eTypeDonnee.Contact:
                                        grpType = "Contact";
                                        break;
                                }

                                if (rdo_2Way.Checked == true)
                                    grpSens = "bidirectionnelle";
                                else
                                    grpSens = "monodirectionnelle";

                                if ((grpType != "") && (_oSource1 != null) && (_oSource2 != null))
                                {
                                    groupBoxSource1.Visible = true;
                                    groupBoxSource2.Visible = true;
                                    flowLayoutPanelSource2.Visible = true;
                                    labelDescriptionNouvelleSynchro.Text = "Synchronisation ";
                                    labelDescriptionNouvelleSynchro.Text += grpSens;
                                    btn_Annuler.Visible = true;
                                    btn_Precedent.Visible = true;
                                    btn_Enregistrer.Visible = true;
                                    btn_Suivant.Visible = false;
                                    labelDescriptionNouvelleSynchro.Visible = true;
                                    switch ((eTypeDonnee)cbo_TypeDonnee.SelectedValue)
                                    {
                                        case eTypeDonnee.Agenda:
                                            labelDescriptionNouvelleSynchro.Text += " de l'agenda";
                                            break;
                                        case eTypeDonnee.Contact:
                                            labelDescriptionNouvelleSynchro.Text += " des contacts";
                                            break;
                                    }
                                    f_MiseEnForme();
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            break;
                    }
                }
                return true;
            }

            /// <summary>
            /// Moves back to _intEtapePrecedente, then lowers it by one. Example: on step 3 after
            /// going 1, 2, 3, it is 2, so step 2 is shown and it becomes 1. Pressing again shows
            /// step 1 and it becomes 0.
            /// </summary>
            private Boolean f_Etape_Precedente()
            {
                // Leaving the last step puts Suivant back in place of Enregistrer.
                if (btn_Enregistrer.Visible)
                {
                    btn_Enregistrer.Visible = false;
                    btn_Suivant.Visible = true;
                }
                while (!(f_Etape_Active(_intEtapePrecedente)))
                {
                    _intEtapePrecedente -= 1;
                }
                f_Affiche_Panel_Etape(_intEtapePrecedente);
                f_Affiche_Titre_Etape(_intEtapePrecedente);
                f_Positionne_Bouton_Etape(_intEtapePrecedente);
                _intEtapeCourante = _intEtapePrecedente;
                _intEtapePrecedente -= 1;

                return true;
            }

            /// <summary>
            /// Each title adds the step name to this.Text. Steps outside 1 to 3 leave the label
            /// unchanged.
            /// </summary>
            private void f_Affiche_Titre_Etape(Int32 p_intEtape)
            {
                if (p_intEtape > 0 & p_intEtape <= _ctEtapeMaximum)
                {
                    switch (p_intEtape)
                    {
                        case 1:
                            lbl_Titre_Etape.Text = this.Text + " : Choix des sources";
                            break;
                        case 2:
                            lbl_Titre_Etape.Text = this.Text + " : Configuration de la source principale";
                            break;
                        case 3:
                            lbl_Titre_Etape.Text = this.Text + " : Configuration de la source secondaire";
                            break;
                    }
                }
            }

            /// <summary>
            /// Précedent is hidden only on step 1. On the last step, Enregistrer replaces Suivant
            /// and focus goes to Annuler.
            /// </summary>
            private void f_Positionne_Bouton_Etape(Int32 p_intEtape)
            {
                if (p_intEtape == 1)
                {
                    btn_Precedent.Visible = false;
                }
                else
                {
                    btn_Precedent.Visible = true;
                }
                if (p_intEtape == _ctEtapeMaximum)
                {
                    btn_Suivant.Visible = false;
                    btn_Enregistrer.Visible = true;
                    btn_Annuler.Focus();
                }
                else
                {
                    btn_Suivant.Visible = true;
                }
            }

            /// <summary>
            /// Closes without saving.
            /// </summary>
            private void btn_Annuler_Click(object sender, EventArgs e)
            {
                Close();
            }

            /// <summary>
            /// On step 3, source 2's control must validate first. f_DoisJeEnregistrer then rechecks
            /// both controls and asks about the reset warning, and f_Enregistrement writes the rule
            /// and closes the form. For a new rule with chk_Backup checked, both sources then run
            /// Backup with a progress window. The parent grid is refreshed whenever saving was
            /// accepted.
            /// </summary>
            private void btn_Enregistrer_Click(object sender, EventArgs e)
            {
                // The progress window is created up front but shown only when a backup runs.
                CalreVo.Kernel.frmProgression frmBackup = new CalreVo.Kernel.frmProgression();
                switch (getTypeSynchro())
                {
                    case eTypeInterface.Events:
                        frmBackup.Titre = "Sauvegarde des calendriers";
                        break;
                    case eTypeInterface.Contacts:
                        frmBackup.Titre = "Sauvegarde des contacts";
                        break;
                }

                if (_intEtapeCourante == 3)
                {
                    switch (getTypeSynchro())
                    {
                        case eTypeInterface.Contacts:
                            if (!_usrContactSource2.Validate())
                            {
                                return;
                            }
                            break;
                        case eTypeInterface.Events:
                            if (!_usrEventSource2.Validate())
                            {
                                return;
                            }
                            break;
                    }
                }

                if (f_DoisJeEnregistrer((eTypeDonnee)cbo_TypeDonnee.SelectedValue))
                {
                    f_Enregistrement();
                    this.Cursor = Cursors.WaitCursor;

                    if ((chk_Backup.Checked) && (_blnNouveau==true))
                    {
                        frmBackup.Show(this);

                        // Application.DoEvents lets the progress window repaint before each
                        // blocking Backup call.
                        frmBackup.ModifierProgression1(10, "Sauvegarde de " + _oSource1.Name + " en cours ...");
                        Application.DoEvents();

                        // A failed backup only shows a message. The rule is already saved, and the
                        // second backup still runs.
                        if (!_oSource1.Backup())
                        {
                            MessageBox.Show("Erreur lors de la procédure de sauvegarde de la source " + _oSource1.Name);
                        }

                        frmBackup.ModifierProgression1(50, "Sauvegarde de " + _oSource2.Name + " en cours ...");
                        frmBackup.ModifierProgression1(50, "Sauvegarde de " + _oSource2.Name + " en cours ...");
                        Application.DoEvents();

                        frmBackup.Refresh();
                        this.Refresh();

                        if (!_oSource2.Backup())
                        {
                            MessageBox.Show("Erreur lors de la procédure de sauvegarde de la source " + _oSource2.Name);
                        }
                        frmBackup.Close();
                    }
                    this.Cursor = Cursors.Default;
                    _FenetreParent.Refresh_Grille();
                }
            }

 

            /// <summary>
            /// Steps back and focuses the first control of the step now shown.
            /// </summary>
            private void btn_Precedent_Click(object sender, EventArgs e)
            {
                f_Etape_Precedente();
                f_Etape_Active_Controle(_intEtapeCourante);
            }


            /// <summary>
            /// _regleSync must already hold the rule's id, which is why f_Enregistrement calls this
            /// after adding a new row.
            /// </summary>
            private string f_getNomFichierReferentiel()
            {
                String _FilenameDonnee;

                // Example: rule 5 with type Agenda gives
                // ...\Volume Software\ElriTor\ElriTor.5.Data.Agenda.xml in the roaming application
                // data folder, the file claRegleSynchronisation reads.
                _FilenameDonnee = frmMain.DossierDonnees + "\\ElriTor.";
                _FilenameDonnee += _regleSync.ToString();
                _FilenameDonnee += ".Data.";
                _FilenameDonnee += ((eTypeDonnee)(cbo_TypeDonnee.SelectedValue)).ToString();
                _FilenameDonnee += ".xml";

                return _FilenameDonnee;
            }

            /// <summary>
            /// Writes the rules file, deletes the referential file if it exists, and writes the
            /// rules file again. It always returns 0.
            /// </summary>
            private Int32 f_SuppFichierReferentiel(String P_FilenameDonnee)
            {
                _synchro.WriteXml(_Filename);

                if (System.IO.File.Exists(P_FilenameDonnee))
                {
                    try
                    {
                        // Only IOException is caught, so a file that stays locked is silently
                        // kept. Other exceptions from Delete reach the caller.
                        System.IO.File.Delete(P_FilenameDonnee);
                    }
                    catch (System.IO.IOException)
                    {
                    }
                }
                _synchro.WriteXml(_Filename);
                return 0;
            }

            /// <summary>
            /// Moves the borderless form while the left button is held. The new location is the
            /// title label's screen origin offset by how far the pointer has moved since MouseDown.
            /// </summary>
            private void ModificationSynchronisation_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.SuspendLayout();
                    Location = this.lbl_Titre_Etape.PointToScreen(new Point((e.X - _lastPoint.X), (e.Y - _lastPoint.Y)));
                    this.ResumeLayout(false);

                }

            }

            private void ModificationSynchronisation_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
            {
                // A point in form client coordinates, the origin of the offset used in MouseMove.
                _lastPoint = new Point(e.X, e.Y);

            }
            /// <summary>
            /// Changement de type de donnée type
            /// </summary>
            private void vsComboBoxTypeDonnee_SelectedIndexChanged(object sender, EventArgs e)
            {
                // Rebuilds both source lists for the newly selected type while trying to keep each
                // selection. It then resets the direction and shows or hides the date limit for
                // the type. It does nothing until _blnSource2Initialisee is set, whatever
                // eventcombobox says.
                if (_blnSource2Initialisee == true)
                {
                    //initialisation
                    Guid UID1 = Guid.Empty;
                    Guid UID2 = Guid.Empty;

                    // Both options are re-enabled first; f_GestionSensSynchro below may disable
                    // two-way again.
                    rdo_1Way.Enabled = true;
                    rdo_2Way.Enabled = true;

                    if (cbo_Source1.SelectedValue != null)
                    {
                        UID1 = (Guid)cbo_Source1.SelectedValue;
                    }

                    if (cbo_Source2.SelectedValue != null)
                    {
                        UID2 = (Guid)cbo_Source2.SelectedValue;
                    }

                    // List 1 is rebuilt with no exclusion, then list 2 without source 1, so the
                    // two lists never offer the selected source twice.
                    f_RemplirSource(Guid.Empty, 1, getSensSynchro(), dictComboboxSource1);
                    if (UID1 != Guid.Empty)
                    {
                        // Handlers are live here, so if this assignment changes the index, the
                        // source 1 handler also runs and replaces connector 1.
                        cbo_Source1.SelectedValue = UID1;
                        f_RemplirSource(UID1, 2, getSensSynchro(), dictComboboxSource2);
                    }
                    else
                    {
                        // With no prior selection, the entry list 1 now selects decides which
                        // source list 2 excludes.
                        UID1 = (Guid)cbo_Source1.SelectedValue;
                        f_RemplirSource(UID1, 2, getSensSynchro(), dictComboboxSource2);
                    }
                    if (UID2 != Guid.Empty)
                    {
                        cbo_Source2.SelectedValue = UID2;
                        // Falls back to the first entry when the old source 2 is no longer offered
                        // for this type.
                        if (cbo_Source2.SelectedValue == null) cbo_Source2.SelectedIndex = 0;
                    }


                    f_GestionSensSynchro(true);

                    //Affichage

                    switch (getTypeSynchro())
                    {
                        // Contacts take no start-date limit, so its controls are hidden.
                        case eTypeInterface.Contacts:
                            chk_DatesLimites.Visible = false;
                            dte_StartLimitation.Visible = false;
                            chk_Backup.LabelText = "Faire une copie de sauvegarde initiale des contacts.";
                            break;
                        case eTypeInterface.Events: 
                            chk_DatesLimites.Visible = true;
                            dte_StartLimitation.Visible = true;
                            chk_Backup.LabelText = "Faire une copie de sauvegarde initiale des agendas.";
                            break;
                    }
                }
            }


            /// <summary>
            /// Fermeture formulaire à la touche Echap
            /// </summary>
            private void frmModificationSynchronisation_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
            {
                // Escape closes the form from any focused control, because KeyPreview is set on
                // the form.
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    this.Close();
                }

            }


            /// <summary>
            /// The date box is editable only while the box is checked. When not muted, checking
            /// resets the date to the first day of the current year, and both configs take the new
            /// flag. Unchecking keeps the date shown.
            /// </summary>
            private void chk_DatesLimites_CheckedChanged(object sender, EventArgs e)
            {
                dte_StartLimitation.ReadOnly = !(chk_DatesLimites.Checked);
                if (eventcombobox == true)
                {
                    if (chk_DatesLimites.Checked)
                    {
                        dte_StartLimitation.BoxDate = DateTimeTools.GetFirstDayOfYear(DateTime.Now);
                    }

                    _Config1.StartDateLimitation = chk_DatesLimites.Checked;
                    _Config2.StartDateLimitation = chk_DatesLimites.Checked;
                }
            }


            /// <summary>
            /// Copies the validated date into both configs even while the limit is unchecked;
            /// f_Enregistrement overwrites it with _DBMinValue in that case.
            /// </summary>
            private void dte_StartLimitation_Validated(object sender, EventArgs e)
            {
                _Config1.StartDate = dte_StartLimitation.BoxDate;
                _Config2.StartDate = dte_StartLimitation.BoxDate;
            }
        }
    }
