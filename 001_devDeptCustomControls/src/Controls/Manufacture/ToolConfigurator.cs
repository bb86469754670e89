/*
 * User control that previews an end mill built from six numeric inputs. Every input change first
 * keeps shaft length between flute length and flute length plus 20, then rebuilds the cutter and
 * redraws it in the assigned Model. Assigning a non-null Model sets up a front perspective view
 * without grid or origin symbol, then draws the cutter. Construction errors appear in a label.
 */
using System;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Milling;
using devDept.Graphics;
using devDept.Geometry;

namespace devDept.CustomControls.Controls.Manufacture
{
	public partial class ToolConfigurator : UserControl
	{
		Model _model;
		public Model Model
		{
			get { return _model; }
			set
			{
				_model = value;
				if (value != null)
					SetModelProperties();
			}
		}

		public Eyeshot.Milling.EndMill Cutter { get; private set; }

		public ToolConfigurator()
		{
			InitializeComponent();
			InitValueChangedEvents();
		}

		private void SetModelProperties()
		{
			_model.ActiveViewport.Camera.ProjectionMode = projectionType.Perspective;
			_model.SetView(viewType.Front);
			_model.ActiveViewport.InitialView = viewType.Front;
			_model.ActiveViewport.Grid.Visible = false;
			_model.ActiveViewport.OriginSymbol.Visible = false;

			UpdateModel();
		}

		private void InitValueChangedEvents()
		{
			WrapObserver(diameterNumericUpDown);
			WrapObserver(alphaNumericUpDown);
			WrapObserver(cornerRadiusNumericUpDown);
			WrapObserver(betaNumericUpDown);
			WrapObserver(fluteLengthNumericUpDown);
			WrapObserver(shaftLengthNumericUpDown);
		}

		private void WrapObserver(NumericUpDown numericUpDown)
		{
			numericUpDown.ValueChanged += (ob, ea) =>
			{
				FixParams();
				UpdateModel();
			};
		}

		/// <summary>
		/// Clamps shaft minus flute to 0..20 and moves the shaft bounds with the flute. With flute
		/// 7 and shaft 30, dif 23 becomes 20, the range becomes 7..27 and the value 27.
		/// </summary>
		private void FixParams()
		{
			decimal dif = shaftLengthNumericUpDown.Value - fluteLengthNumericUpDown.Value;
			if (dif < 0) dif = 0;
			if (dif > 20) dif = 20;
			shaftLengthNumericUpDown.Minimum = fluteLengthNumericUpDown.Value;
			shaftLengthNumericUpDown.Maximum = shaftLengthNumericUpDown.Minimum + 20;
			shaftLengthNumericUpDown.Value = shaftLengthNumericUpDown.Minimum + dif;
		}

		/// <summary>
		/// Angles are converted from degrees to radians. On a construction error the message is
		/// shown; the earlier cutter, if any, is drawn again, otherwise nothing is drawn.
		/// </summary>
		private void UpdateModel()
		{
			configErrorLabel.Visible = false;

			if (_model == null) return;
			try
			{
				Cutter = new EndMill(
							   (double)diameterNumericUpDown.Value,
								Utility.DegToRad((double)alphaNumericUpDown.Value),
							   (double)cornerRadiusNumericUpDown.Value,
							   Utility.DegToRad((double)betaNumericUpDown.Value),
							   (double)fluteLengthNumericUpDown.Value,
							   (double)shaftLengthNumericUpDown.Value,
								EndMills.shankType.Flat);
			}
			catch (Exception e)
			{
				configErrorLabel.Visible = true;
				configErrorLabel.Text = e.Message;
				if (Cutter == null) return;
			}

			_model.Entities.Clear();
			_model.Entities.Add(Cutter.GetVisualRep());
			_model.ActiveViewport.ZoomFit(50);
			_model.Invalidate();
		}
	}
}
