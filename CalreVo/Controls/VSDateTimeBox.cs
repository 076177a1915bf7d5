using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CalreVo.Controls
{
	/// <summary>
	/// Saisie d'une date (et de l'heure si TimeBtnVisible) avec son libellé.
	/// </summary>
	public class VSDateTimeBox : VSLabelBox
	{
		private bool _blnReadOnly;
		private bool _blnTimeBtnVisible;

		public VSDateTimeBox()
			: base(new DateTimePicker { Format = DateTimePickerFormat.Short })
		{
			BoxWidth = 150;
		}

		#region "PROPRIETES"

		private DateTimePicker Box
		{
			get { return (DateTimePicker)_ctlBox; }
		}

		/// <summary> Date saisie</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTime BoxDate
		{
			get { return Box.Value; }
			set { Box.Value = value; }
		}

		/// <summary> Lecture seule : la date ne peut pas être modifiée</summary>
		public bool ReadOnly
		{
			get { return _blnReadOnly; }
			set
			{
				_blnReadOnly = value;
				Box.Enabled = !value;
			}
		}

		/// <summary> Pas en minutes proposé pour l'heure</summary>
		public short Creneau { get; set; }

		/// <summary> Saisie de l'heure en plus de la date</summary>
		public bool TimeBtnVisible
		{
			get { return _blnTimeBtnVisible; }
			set
			{
				_blnTimeBtnVisible = value;
				Box.Format = value ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short;
				Box.CustomFormat = "dd/MM/yyyy HH:mm";
			}
		}
		#endregion
	}
}
