namespace OfflineInterOp
{
    using System;
    using System.Collections.Generic;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Architecture;
    using Autodesk.Revit.UI;
    
    public partial class DatabaseExtractor : IDisposable
	{
		Document m_MainDocument;
		Document m_Document;

		Options m_Options;

		IntPtr m_ElementDB;

		Element m_CurrentElement;

		IntPtr m_ExportLinkHash;

		private readonly List<RoomTag> m_RoomTags = new List<RoomTag>();

		Dictionary<ParameterType, uint> m_ParameterToQuantityMap;

		Dictionary<uint, double> m_QuantityConversionFactor;

		IntPtr m_LinkedDocumentsExtracted;

		public void ExtractAll()
		{
            // Only non-type elements visible in the export view are walked, so element types and
            // elements outside the view are not exported.
            foreach (Element element in (new FilteredElementCollector(m_MainDocument, m_Options.View.Id)).WhereElementIsNotElementType().ToElements())
            {
                ExtractElement(element);
            }
		}

		public void ExtractRooms()
		{
            /* Get rooms
			 */

            foreach (SpatialElement spatialElement in (new FilteredElementCollector(m_MainDocument)).OfClass(typeof(SpatialElement)))
            {
                // Exact type comparison skips any subclasses of Room; the collector also returns
                // other spatial elements, which are filtered out here.
                if (spatialElement.GetType() == typeof(Room))
                {
                    ExtractElement(spatialElement);
                }
            }

		}
		public void ExtractRoomTags()
		{
			/* Get room tags.
			 */
			foreach (SpatialElementTag spatialElementTag in (new FilteredElementCollector(m_MainDocument)).OfClass(typeof(SpatialElementTag)))
            {
                // Exact type comparison keeps only room tags; other spatial element tags are
                // skipped.
                if (spatialElementTag.GetType() == typeof(RoomTag))
                {
                    ExtractElement(spatialElementTag);
                }
            }
		}
		void ExtractSubComponents(FamilyInstance elem)
		{
			// Sub-component ids are resolved against m_Document, not m_MainDocument, so both must
			// refer to the document that holds elem.
			foreach (ElementId subComponentId in elem.GetSubComponentIds())
				ExtractElement(m_Document.GetElement(subComponentId));
		}

		/// <summary>
		/// Maps each Revit parameter type to a quantity code, then maps each code to a multiplier
		/// from Revit internal units to metric. Several parameter types share one code when they
		/// measure the same quantity. Every code used in the first table must also have a factor in
		/// the second table, or a lookup will throw.
		/// </summary>
		void PopulateParamToUnitMap()
		{
			m_ParameterToQuantityMap = new Dictionary<ParameterType, uint>();
			// Codes 0 to 2 hold values with no unit (invalid, text-like, counts), and their factor
			// is 1.0 in the table below.
			m_ParameterToQuantityMap.Add(ParameterType.Invalid, 0);
			m_ParameterToQuantityMap.Add(ParameterType.Text, 1);
			m_ParameterToQuantityMap.Add(ParameterType.Integer, 2);
			m_ParameterToQuantityMap.Add(ParameterType.Number, 2);
			// Code 3 is length and code 4 is area; sizes, thicknesses, diameters and spacings
			// reuse these codes so they scale the same way.
			m_ParameterToQuantityMap.Add(ParameterType.Length, 3);
			m_ParameterToQuantityMap.Add(ParameterType.Area, 4);
			m_ParameterToQuantityMap.Add(ParameterType.Volume, 5);
			m_ParameterToQuantityMap.Add(ParameterType.Angle, 6);
			m_ParameterToQuantityMap.Add(ParameterType.URL, 1);
			m_ParameterToQuantityMap.Add(ParameterType.Material, 1);
			m_ParameterToQuantityMap.Add(ParameterType.YesNo, 1);
			m_ParameterToQuantityMap.Add(ParameterType.Force, 7);
			m_ParameterToQuantityMap.Add(ParameterType.LinearForce, 8);
			m_ParameterToQuantityMap.Add(ParameterType.AreaForce, 9);
			m_ParameterToQuantityMap.Add(ParameterType.Moment, 10);
			m_ParameterToQuantityMap.Add(ParameterType.NumberOfPoles, 2);
			m_ParameterToQuantityMap.Add(ParameterType.FixtureUnit, 1);
			m_ParameterToQuantityMap.Add(ParameterType.FamilyType, 1);
			m_ParameterToQuantityMap.Add(ParameterType.LoadClassification, 1);
			m_ParameterToQuantityMap.Add(ParameterType.HVACDensity, 11);
			m_ParameterToQuantityMap.Add(ParameterType.HVACEnergy, 12);
			m_ParameterToQuantityMap.Add(ParameterType.HVACFriction, 13);
			m_ParameterToQuantityMap.Add(ParameterType.HVACPower, 12);
			m_ParameterToQuantityMap.Add(ParameterType.HVACPowerDensity, 14);
			m_ParameterToQuantityMap.Add(ParameterType.HVACPressure, 15);
			m_ParameterToQuantityMap.Add(ParameterType.HVACTemperature, 16);
			m_ParameterToQuantityMap.Add(ParameterType.HVACVelocity, 17);
			m_ParameterToQuantityMap.Add(ParameterType.HVACAirflow, 18);
			m_ParameterToQuantityMap.Add(ParameterType.HVACDuctSize, 3);
			m_ParameterToQuantityMap.Add(ParameterType.HVACCrossSection, 4);
			m_ParameterToQuantityMap.Add(ParameterType.HVACHeatGain, 12);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalCurrent, 19);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalPotential, 20);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalFrequency, 21);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalIlluminance, 22);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalLuminousFlux, 23);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalPower, 20);
			m_ParameterToQuantityMap.Add(ParameterType.HVACRoughness, 3);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalApparentPower, 24);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalPowerDensity, 14);
			m_ParameterToQuantityMap.Add(ParameterType.PipingDensity, 11);
			m_ParameterToQuantityMap.Add(ParameterType.PipingFlow, 18);
			m_ParameterToQuantityMap.Add(ParameterType.PipingFriction, 13);
			m_ParameterToQuantityMap.Add(ParameterType.PipingPressure, 15);
			m_ParameterToQuantityMap.Add(ParameterType.PipingTemperature, 16);
			m_ParameterToQuantityMap.Add(ParameterType.PipingVelocity, 17);
			m_ParameterToQuantityMap.Add(ParameterType.PipingViscosity, 25);
			m_ParameterToQuantityMap.Add(ParameterType.PipeSize, 3);
			m_ParameterToQuantityMap.Add(ParameterType.PipingRoughness, 3);
			m_ParameterToQuantityMap.Add(ParameterType.Stress, 15);
			m_ParameterToQuantityMap.Add(ParameterType.UnitWeight, 26);
			m_ParameterToQuantityMap.Add(ParameterType.ThermalExpansion, 27);
			m_ParameterToQuantityMap.Add(ParameterType.LinearMoment, 28);
			m_ParameterToQuantityMap.Add(ParameterType.ForcePerLength, 8);
			m_ParameterToQuantityMap.Add(ParameterType.ForceLengthPerAngle, 29);
			m_ParameterToQuantityMap.Add(ParameterType.LinearForcePerLength, 28);
			m_ParameterToQuantityMap.Add(ParameterType.LinearForceLengthPerAngle, 29);
			m_ParameterToQuantityMap.Add(ParameterType.AreaForcePerLength, 28);
			m_ParameterToQuantityMap.Add(ParameterType.PipingVolume, 30);
			m_ParameterToQuantityMap.Add(ParameterType.HVACViscosity, 25);
			m_ParameterToQuantityMap.Add(ParameterType.HVACCoefficientOfHeatTransfer, 31);
			m_ParameterToQuantityMap.Add(ParameterType.HVACAirflowDensity, 32);
			m_ParameterToQuantityMap.Add(ParameterType.Slope, 6);
			m_ParameterToQuantityMap.Add(ParameterType.HVACCoolingLoad, 12);
			m_ParameterToQuantityMap.Add(ParameterType.HVACCoolingLoadDividedByArea, 14);
			m_ParameterToQuantityMap.Add(ParameterType.HVACCoolingLoadDividedByVolume, 33);
			m_ParameterToQuantityMap.Add(ParameterType.HVACHeatingLoad, 12);
			m_ParameterToQuantityMap.Add(ParameterType.HVACHeatingLoadDividedByArea, 14);
			m_ParameterToQuantityMap.Add(ParameterType.HVACHeatingLoadDividedByVolume, 33);
			m_ParameterToQuantityMap.Add(ParameterType.HVACAirflowDividedByVolume, 34);
			m_ParameterToQuantityMap.Add(ParameterType.HVACAirflowDividedByCoolingLoad, 35);
			m_ParameterToQuantityMap.Add(ParameterType.HVACAreaDividedByCoolingLoad, 36);
			m_ParameterToQuantityMap.Add(ParameterType.WireSize, 3);
			m_ParameterToQuantityMap.Add(ParameterType.HVACSlope, 6);
			m_ParameterToQuantityMap.Add(ParameterType.PipingSlope, 6);
			m_ParameterToQuantityMap.Add(ParameterType.Currency, 2);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalEfficacy, 37);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalWattage, 12);
			m_ParameterToQuantityMap.Add(ParameterType.ColorTemperature, 16);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalLuminousIntensity, 38);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalLuminance, 22);
			m_ParameterToQuantityMap.Add(ParameterType.HVACAreaDividedByHeatingLoad, 36);
			m_ParameterToQuantityMap.Add(ParameterType.HVACFactor, 2);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalTemperature, 16);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalCableTraySize, 3);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalConduitSize, 3);
			m_ParameterToQuantityMap.Add(ParameterType.ReinforcementVolume, 5);
			m_ParameterToQuantityMap.Add(ParameterType.ReinforcementLength, 3);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalDemandFactor, 39);
			m_ParameterToQuantityMap.Add(ParameterType.HVACDuctInsulationThickness, 3);
			m_ParameterToQuantityMap.Add(ParameterType.HVACDuctLiningThickness, 3);
			m_ParameterToQuantityMap.Add(ParameterType.PipeInsulationThickness, 3);
			m_ParameterToQuantityMap.Add(ParameterType.HVACThermalResistance, 40);
			m_ParameterToQuantityMap.Add(ParameterType.HVACThermalMass, 41);
			m_ParameterToQuantityMap.Add(ParameterType.Acceleration, 42);
			m_ParameterToQuantityMap.Add(ParameterType.BarDiameter, 3);
			m_ParameterToQuantityMap.Add(ParameterType.CrackWidth, 3);
			m_ParameterToQuantityMap.Add(ParameterType.DisplacementDeflection, 3);
			m_ParameterToQuantityMap.Add(ParameterType.Energy, 43);
			m_ParameterToQuantityMap.Add(ParameterType.StructuralFrequency, 21);
			m_ParameterToQuantityMap.Add(ParameterType.Mass, 44);
			m_ParameterToQuantityMap.Add(ParameterType.MassPerUnitLength, 45);
			m_ParameterToQuantityMap.Add(ParameterType.MomentOfInertia, 46);
			m_ParameterToQuantityMap.Add(ParameterType.SurfaceArea, 4);
			m_ParameterToQuantityMap.Add(ParameterType.Period, 47);
			m_ParameterToQuantityMap.Add(ParameterType.Pulsation, 48);
			m_ParameterToQuantityMap.Add(ParameterType.ReinforcementArea, 4);
			m_ParameterToQuantityMap.Add(ParameterType.ReinforcementAreaPerUnitLength, 49);
			m_ParameterToQuantityMap.Add(ParameterType.ReinforcementCover, 3);
			m_ParameterToQuantityMap.Add(ParameterType.ReinforcementSpacing, 3);
			m_ParameterToQuantityMap.Add(ParameterType.Rotation, 6);
			m_ParameterToQuantityMap.Add(ParameterType.SectionArea, 4);
			m_ParameterToQuantityMap.Add(ParameterType.SectionDimension, 3);
			m_ParameterToQuantityMap.Add(ParameterType.SectionModulus, 5);
			m_ParameterToQuantityMap.Add(ParameterType.SectionProperty, 3);
			m_ParameterToQuantityMap.Add(ParameterType.StructuralVelocity, 17);
			m_ParameterToQuantityMap.Add(ParameterType.WarpingConstant, 50);
			m_ParameterToQuantityMap.Add(ParameterType.Weight, 7);
			m_ParameterToQuantityMap.Add(ParameterType.WeightPerUnitLength, 26);
			m_ParameterToQuantityMap.Add(ParameterType.HVACThermalConductivity, 51);
			m_ParameterToQuantityMap.Add(ParameterType.HVACSpecificHeat, 16);
			m_ParameterToQuantityMap.Add(ParameterType.HVACSpecificHeatOfVaporization, 16);
			m_ParameterToQuantityMap.Add(ParameterType.HVACPermeability, 2);
			m_ParameterToQuantityMap.Add(ParameterType.ElectricalResistivity, 52);
			m_ParameterToQuantityMap.Add(ParameterType.MassDensity, 11);

			// Factors convert feet-based internal values: code 3 uses 0.3048 (1 ft to m), code 4
			// uses 0.3048² = 0.09290304, and code 5 uses 0.3048³ = 0.028316846592. For example, a
			// 10 ft length is exported as 3.048.
			m_QuantityConversionFactor = new Dictionary<uint, double>();
			m_QuantityConversionFactor.Add(0, 1.0);
			m_QuantityConversionFactor.Add(1, 1.0);
			m_QuantityConversionFactor.Add(2, 1.0);
			m_QuantityConversionFactor.Add(3, 0.3048);
			m_QuantityConversionFactor.Add(4, 0.09290304);
			m_QuantityConversionFactor.Add(5, 0.028316846592);
			m_QuantityConversionFactor.Add(6, 1.0);
			m_QuantityConversionFactor.Add(7, 0.3048);
			m_QuantityConversionFactor.Add(8, 1.0);
			// 3.28083989501312 is 1/0.3048, used where feet sit in the denominator of the unit.
			m_QuantityConversionFactor.Add(9, 3.28083989501312);
			m_QuantityConversionFactor.Add(10, 0.09290304);
			m_QuantityConversionFactor.Add(11, 35.3146667214886);
			m_QuantityConversionFactor.Add(12, 0.09290304);
			m_QuantityConversionFactor.Add(13, 10.7639104167097);
			m_QuantityConversionFactor.Add(14, 1.0);
			m_QuantityConversionFactor.Add(15, 3.28083989501312);
			m_QuantityConversionFactor.Add(16, 1.0);
			m_QuantityConversionFactor.Add(17, 0.3048);
			// 28.316846592 is 1000 × 0.3048³, i.e. cubic feet expressed in litres.
			m_QuantityConversionFactor.Add(18, 28.316846592);
			m_QuantityConversionFactor.Add(19, 1.0);
			m_QuantityConversionFactor.Add(20, 0.09290304);
			m_QuantityConversionFactor.Add(21, 1.0);
			m_QuantityConversionFactor.Add(22, 10.7639104167097);
			m_QuantityConversionFactor.Add(23, 1.0);
			m_QuantityConversionFactor.Add(24, 0.09290304);
			m_QuantityConversionFactor.Add(25, 3.28083989501312);
			m_QuantityConversionFactor.Add(26, 0.0107639104167097);
			m_QuantityConversionFactor.Add(27, 1.0);
			m_QuantityConversionFactor.Add(28, 0.3048);
			m_QuantityConversionFactor.Add(29, 9.290304e-05);
			m_QuantityConversionFactor.Add(30, 28.316846592);
			m_QuantityConversionFactor.Add(31, 1.0);
			m_QuantityConversionFactor.Add(32, 304.8);
			m_QuantityConversionFactor.Add(33, 3.28083989501312);
			m_QuantityConversionFactor.Add(34, 1000.0);
			m_QuantityConversionFactor.Add(35, 304800.0);
			m_QuantityConversionFactor.Add(36, 1000.0);
			m_QuantityConversionFactor.Add(37, 10.7639104167097);
			m_QuantityConversionFactor.Add(38, 1.0);
			m_QuantityConversionFactor.Add(39, 100.0);
			m_QuantityConversionFactor.Add(40, 1.0);
			m_QuantityConversionFactor.Add(41, 0.09290304);
			m_QuantityConversionFactor.Add(42, 0.3048);
			m_QuantityConversionFactor.Add(43, 0.09290304);
			m_QuantityConversionFactor.Add(44, 1.0);
			m_QuantityConversionFactor.Add(45, 3.28083989501312);
			m_QuantityConversionFactor.Add(46, 0.0086309748412416);
			m_QuantityConversionFactor.Add(47, 1.0);
			m_QuantityConversionFactor.Add(48, 1.0);
			m_QuantityConversionFactor.Add(49, 0.3048);
			m_QuantityConversionFactor.Add(50, 0.000801843800914862);
			m_QuantityConversionFactor.Add(51, 0.3048);
			m_QuantityConversionFactor.Add(52, 0.028316846592);
        }
		/// <summary>
		/// A view at Scale s draws 1 model foot as 12/s paper inches; for example at s = 96, 8
		/// model ft gives 1 inch. The result is in inches despite the local name.
		/// </summary>
		double ModelFeetToViewInches(View aView, double modelFeet)
		{
			double modelToInches = 12.0 / aView.Scale;
			double viewFeet = modelToInches * modelFeet;
			return viewFeet;

		}
		/// <summary>
		/// No division by 12, so the input is treated as feet-sized paper units. At s = 96, 0.5
		/// gives 48 model ft.
		/// </summary>
		double ViewFracInchesToModelFeet(View aView, double viewInches)
		{
			return aView.Scale * viewInches;
		}
		/// <summary>
		/// The inverse of ModelFeetToViewInches: at s = 96, 1 view inch gives 8 model feet.
		/// </summary>
		double ViewInchesToModelFeet(View aView, double viewInches)
		{
			double viewToModel = aView.Scale / 12.0;
			double viewFeet =  viewInches * viewToModel;
			return viewFeet;
		}
		protected virtual void Dispose(bool bDisposing)
		{
			if (bDisposing)
			{
				CleanupUnmanagedResources();
			}
		}

		// This code added to correctly implement the disposable pattern.
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
    }
}
