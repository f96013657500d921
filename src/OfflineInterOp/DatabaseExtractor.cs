/*
 * Copies Revit elements into a native RendArc database. Each public Extract method picks elements
 * from the main document and hands each one to ExtractElement. ExtractElement adds a record with
 * the element's id, name, category name and every parameter value, then recurses into a family
 * instance's sub-components. Double values are scaled through two tables that the constructor
 * fills: one maps a data type to a quantity code, the other maps that code to a multiplier.
 * m_Document follows the element being written, so sub-component ids resolve in the owning
 * document. Native buffers held in fields are freed through Dispose.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace OfflineInterOp
{
  public unsafe partial class DatabaseExtractor : IDisposable
  {
    /// <summary>
    /// Source of every collector in the Extract methods; unlike m_Document it is never reassigned
    /// after construction.
    /// </summary>
    private Document m_MainDocument;
    /// <summary>
    /// Starts as the main document and is replaced by the document of each element ExtractElement
    /// writes; ExtractSubComponents resolves ids against it, so it must already hold the parent's
    /// document when that call runs.
    /// </summary>
    private Document m_Document;
    /// <summary>
    /// Only its View is read here, by ExtractAll, and a null View makes that collector call throw.
    /// </summary>
    private Options m_Options;
    /// <summary>
    /// Every record is appended here; the pointer is stored as given and ReleaseNativeData never
    /// touches it.
    /// </summary>
    private RendArc.Database* m_ElementDB;
    /// <summary>
    /// Set as each element starts; because sub-components are written afterwards through nested
    /// calls, once a family instance with sub-components returns it holds the last element written
    /// in that nested pass, not the instance.
    /// </summary>
    private Element m_CurrentElement;
    /// <summary>
    /// ReleaseNativeData passes it to Module1.delete with size 16 and then clears it.
    /// </summary>
    private UTIL.UniqueID* m_ExportLinkHash;
    private readonly List<RoomTag> m_RoomTags = new List<RoomTag>();
    /// <summary>
    /// Several data types share one code and therefore share one multiplier.
    /// </summary>
    private Dictionary<ForgeTypeId, uint> m_ParameterToQuantityMap;
    /// <summary>
    /// ExtractElement indexes this directly, so any code placed in the first table needs an entry
    /// here or the lookup throws KeyNotFoundException.
    /// </summary>
    private Dictionary<uint, double> m_QuantityConversionFactor;
    /// <summary>
    /// ReleaseNativeData frees this only when non-null, calling DestroyNative before the memory is
    /// deleted.
    /// </summary>
    private NativeRecord62* m_LinkedDocumentsExtracted;

    /// <summary>
    /// Writes into elementDB, which stays the caller's. options.View is the view ExtractAll reads.
    /// </summary>
    public DatabaseExtractor(Document mainDocument, Options options, RendArc.Database* elementDB)
    {
      this.m_MainDocument = mainDocument;
      this.m_Document = mainDocument;
      this.m_Options = options;
      this.m_ElementDB = elementDB;
      // Must complete before any Extract call, since ExtractElement reads both tables for each
      // double parameter.
      this.PopulateParamToUnitMap();
    }

    public void ExtractAll()
    {
      // Takes non-type elements of the main document that are visible in the options view; each is
      // written with its parameters and, for family instances, its sub-components.
      foreach (Element element in new FilteredElementCollector(this.m_MainDocument, this.m_Options.View.Id).WhereElementIsNotElementType().ToElements())
        this.ExtractElement(element);
    }

    public void ExtractRooms()
    {
      // Scans the whole main document, not the view that ExtractAll uses.
      foreach (SpatialElement spatialElement in new FilteredElementCollector(this.m_MainDocument).OfClass(typeof (SpatialElement)))
      {
        // Exact type comparison rather than is: only objects whose runtime type is Room pass, so
        // areas, spaces and any subclass of Room are skipped.
        if (spatialElement.GetType() == typeof (Room))
          this.ExtractElement(spatialElement);
      }
    }

    public void ExtractRoomTags()
    {
      foreach (SpatialElementTag spatialElementTag in new FilteredElementCollector(this.m_MainDocument).OfClass(typeof (SpatialElementTag)))
      {
        // Uses the same exact-type test as ExtractRooms; tags are written as elements and are not
        // added to m_RoomTags here.
        if (spatialElementTag.GetType() == typeof (RoomTag))
          this.ExtractElement(spatialElementTag);
      }
    }

    private void ExtractSubComponents(FamilyInstance elem)
    {
      // ExtractElement has just set m_Document to the parent's document. An id that resolves to
      // null is dropped by ExtractElement's null check, and each sub-component recurses into its
      // own sub-components in turn.
      foreach (ElementId subComponentId in elem.GetSubComponentIds())
        this.ExtractElement(this.m_Document.GetElement(subComponentId));
    }

    /// <summary>
    /// Writes the element with its id, name, category and parameters; a double is converted to
    /// metric by the factor of its data type's quantity code (code 0 for a data type the map
    /// lacks). A null element writes nothing.
    /// </summary>
    public void ExtractElement(Element elem)
    {
      if (elem == null)
        return;
      // Switching to the element's own document keeps later sub-component lookups in the document
      // the element came from.
      this.m_Document = elem.Document;
      this.m_CurrentElement = elem;
      // Category can be null, in which case a null category name is passed; parameters are
      // appended to the returned record below.
      RendArc.Database.Record record = this.m_ElementDB->AddElement(elem.Id.IntegerValue, elem.Name, elem.Category?.Name);
      foreach (Parameter parameter in elem.Parameters)
      {
        // Read for every storage type: it selects the quantity code for doubles and also the
        // parameter type stored with each value.
        ForgeTypeId dataType = parameter.Definition.GetDataType();
        object value = null;
        switch (parameter.StorageType)
        {
          case StorageType.Double:
            uint code;
            // A data type missing from the table falls back to code 0, whose multiplier is 1.0, so
            // the internal value is written unchanged.
            if (!this.m_ParameterToQuantityMap.TryGetValue(dataType, out code))
              code = 0U;
            // Example: a Length value of 10.0 maps to code 3 with multiplier 0.3048 and is written
            // as 3.048; an Area value of 100.0 maps to code 4 and becomes 9.290304.
            value = parameter.AsDouble() * this.m_QuantityConversionFactor[code];
            break;
          case StorageType.Integer:
            // Integer storage is never scaled, whatever its data type.
            value = parameter.AsInteger();
            break;
          case StorageType.String:
            // May yield null, which is stored as the value.
            value = parameter.AsString();
            break;
          case StorageType.ElementId:
            // Only the integer id is kept, not the referenced element.
            value = parameter.AsElementId().IntegerValue;
            break;
        }
        // Added for every parameter, including storage types the switch does not handle, whose
        // value stays null.
        record.m_Parameters.Add(new RendArc.Parameter { m_Name = parameter.Definition.Name, m_Type = Module1.ForgeTypeIDToParamType(dataType), m_Value = value });
      }
      // Exact type test, so only objects whose runtime type is FamilyInstance have their
      // sub-components written, after this element's parameters are stored.
      if (elem.GetType() == typeof (FamilyInstance))
        this.ExtractSubComponents((FamilyInstance) elem);
    }

    private void PopulateParamToUnitMap()
    {
      // Rebuilt on each call; Dictionary.Add throws ArgumentException on a key already present, so
      // each data type may be listed only once.
      this.m_ParameterToQuantityMap = new Dictionary<ForgeTypeId, uint>();
      // A default-constructed id gets code 0, the same code used for unmapped data types.
      this.m_ParameterToQuantityMap.Add(new ForgeTypeId(), 0U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.String.Text, 1U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Int.Integer, 2U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Number, 2U);
      // Lengths and the sizes, thicknesses and dimensions further down all share code 3, and so
      // the multiplier 0.3048.
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Length, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Area, 4U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Volume, 5U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Angle, 6U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.String.Url, 1U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Reference.Material, 1U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Boolean.YesNo, 1U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Force, 7U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.LinearForce, 8U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.AreaForce, 9U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Moment, 10U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Int.NumberOfPoles, 2U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Reference.LoadClassification, 1U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.HvacDensity, 11U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.HvacEnergy, 12U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.HvacFriction, 13U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.HvacPower, 12U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.HvacPowerDensity, 14U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.HvacPressure, 15U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.HvacTemperature, 16U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.HvacVelocity, 17U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.AirFlow, 18U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.DuctSize, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.CrossSection, 4U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.HeatGain, 12U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Current, 19U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ElectricalPotential, 20U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ElectricalFrequency, 21U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Illuminance, 22U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.LuminousFlux, 23U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ElectricalPower, 20U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.HvacRoughness, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ApparentPower, 24U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ElectricalPowerDensity, 14U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.PipingDensity, 11U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Flow, 18U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.PipingFriction, 13U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.PipingPressure, 15U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.PipingTemperature, 16U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.PipingVelocity, 17U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.PipingViscosity, 25U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.PipeSize, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.PipingRoughness, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Stress, 15U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.UnitWeight, 26U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ThermalExpansionCoefficient, 27U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.LinearMoment, 28U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.PipingVolume, 30U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.HvacViscosity, 25U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.HeatTransferCoefficient, 31U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.AirFlowDensity, 32U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Slope, 6U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.CoolingLoad, 12U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.CoolingLoadDividedByArea, 14U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.CoolingLoadDividedByVolume, 33U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.HeatingLoad, 12U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.HeatingLoadDividedByArea, 14U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.HeatingLoadDividedByVolume, 33U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.AirFlowDividedByVolume, 34U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.AirFlowDividedByCoolingLoad, 35U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.AreaDividedByCoolingLoad, 36U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.WireDiameter, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.HvacSlope, 6U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.PipingSlope, 6U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Currency, 2U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Efficacy, 37U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Wattage, 12U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ColorTemperature, 16U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.LuminousIntensity, 38U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Luminance, 22U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.AreaDividedByHeatingLoad, 36U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Factor, 2U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ElectricalTemperature, 16U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.CableTraySize, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ConduitSize, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ReinforcementVolume, 5U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ReinforcementLength, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.DemandFactor, 39U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.DuctInsulationThickness, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.DuctLiningThickness, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.PipeInsulationThickness, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ThermalResistance, 40U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ThermalMass, 41U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Acceleration, 42U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.BarDiameter, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.CrackWidth, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Displacement, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Energy, 43U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.StructuralFrequency, 21U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Mass, 44U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.MassPerUnitLength, 45U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.MomentOfInertia, 46U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Period, 47U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Pulsation, 48U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ReinforcementArea, 4U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ReinforcementAreaPerUnitLength, 49U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ReinforcementCover, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ReinforcementSpacing, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Rotation, 6U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.SectionArea, 4U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.SectionDimension, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.SectionModulus, 5U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.SectionProperty, 3U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.StructuralVelocity, 17U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.WarpingConstant, 50U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Weight, 7U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.WeightPerUnitLength, 8U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ThermalConductivity, 51U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.SpecificHeat, 41U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.SpecificHeatOfVaporization, 43U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.Permeability, 2U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.ElectricalResistivity, 52U);
      this.m_ParameterToQuantityMap.Add(SpecTypeId.MassDensity, 11U);
      // Keys run from 0 through 52 without gaps, covering every code used in the table above.
      this.m_QuantityConversionFactor = new Dictionary<uint, double>();
      this.m_QuantityConversionFactor.Add(0U, 1.0);
      this.m_QuantityConversionFactor.Add(1U, 1.0);
      this.m_QuantityConversionFactor.Add(2U, 1.0);
      this.m_QuantityConversionFactor.Add(3U, 0.3048);
      this.m_QuantityConversionFactor.Add(4U, 0.09290304);
      // Example: a Volume value of 2.0 maps to code 5 and is written as 2.0 * 0.028316846592 =
      // 0.056633693184.
      this.m_QuantityConversionFactor.Add(5U, 0.028316846592);
      this.m_QuantityConversionFactor.Add(6U, 1.0);
      this.m_QuantityConversionFactor.Add(7U, 0.3048);
      this.m_QuantityConversionFactor.Add(8U, 1.0);
      this.m_QuantityConversionFactor.Add(9U, 3.28083989501312);
      this.m_QuantityConversionFactor.Add(10U, 0.09290304);
      this.m_QuantityConversionFactor.Add(11U, 35.3146667214886);
      this.m_QuantityConversionFactor.Add(12U, 0.09290304);
      this.m_QuantityConversionFactor.Add(13U, 10.7639104167097);
      this.m_QuantityConversionFactor.Add(14U, 1.0);
      this.m_QuantityConversionFactor.Add(15U, 3.28083989501312);
      this.m_QuantityConversionFactor.Add(16U, 1.0);
      this.m_QuantityConversionFactor.Add(17U, 0.3048);
      this.m_QuantityConversionFactor.Add(18U, 28.316846592);
      this.m_QuantityConversionFactor.Add(19U, 1.0);
      this.m_QuantityConversionFactor.Add(20U, 0.09290304);
      this.m_QuantityConversionFactor.Add(21U, 1.0);
      this.m_QuantityConversionFactor.Add(22U, 10.7639104167097);
      this.m_QuantityConversionFactor.Add(23U, 1.0);
      this.m_QuantityConversionFactor.Add(24U, 0.09290304);
      this.m_QuantityConversionFactor.Add(25U, 3.28083989501312);
      this.m_QuantityConversionFactor.Add(26U, 0.0107639104167097);
      this.m_QuantityConversionFactor.Add(27U, 1.0);
      this.m_QuantityConversionFactor.Add(28U, 0.3048);
      this.m_QuantityConversionFactor.Add(29U, 9.290304E-05);
      this.m_QuantityConversionFactor.Add(30U, 28.316846592);
      this.m_QuantityConversionFactor.Add(31U, 1.0);
      this.m_QuantityConversionFactor.Add(32U, 304.8);
      this.m_QuantityConversionFactor.Add(33U, 3.28083989501312);
      this.m_QuantityConversionFactor.Add(34U, 1000.0);
      this.m_QuantityConversionFactor.Add(35U, 304800.0);
      this.m_QuantityConversionFactor.Add(36U, 1000.0);
      this.m_QuantityConversionFactor.Add(37U, 10.7639104167097);
      this.m_QuantityConversionFactor.Add(38U, 1.0);
      this.m_QuantityConversionFactor.Add(39U, 100.0);
      this.m_QuantityConversionFactor.Add(40U, 1.0);
      this.m_QuantityConversionFactor.Add(41U, 0.09290304);
      this.m_QuantityConversionFactor.Add(42U, 0.3048);
      this.m_QuantityConversionFactor.Add(43U, 0.09290304);
      this.m_QuantityConversionFactor.Add(44U, 1.0);
      this.m_QuantityConversionFactor.Add(45U, 3.28083989501312);
      this.m_QuantityConversionFactor.Add(46U, 0.0086309748412416);
      this.m_QuantityConversionFactor.Add(47U, 1.0);
      this.m_QuantityConversionFactor.Add(48U, 1.0);
      this.m_QuantityConversionFactor.Add(49U, 0.3048);
      this.m_QuantityConversionFactor.Add(50U, 0.000801843800914862);
      this.m_QuantityConversionFactor.Add(51U, 0.3048);
      this.m_QuantityConversionFactor.Add(52U, 0.028316846592);
    }

    /// <summary>
    /// Divides by the scale first: at Scale 100, 50 model feet give 12.0 / 100 * 50 = 6 view
    /// inches; a Scale of 0 yields infinity for nonzero input.
    /// </summary>
    private double ModelFeetToViewInches(View aView, double modelFeet) => 12.0 / aView.Scale * modelFeet;

    /// <summary>
    /// Lacks the division by 12 in ViewInchesToModelFeet, so for the same input its result is 12
    /// times larger: at Scale 100, an input of 6 gives 600.
    /// </summary>
    private double ViewFracInchesToModelFeet(View aView, double viewInches) => aView.Scale * viewInches;

    /// <summary>
    /// Inverse of ModelFeetToViewInches: at Scale 100, 6 view inches give 100 * 6 / 12 = 50 model
    /// feet.
    /// </summary>
    private double ViewInchesToModelFeet(View aView, double viewInches) => aView.Scale * viewInches / 12.0;

    private void ReleaseNativeData()
    {
      // Together with the reset below, this check makes a second call skip DestroyNative for
      // linked documents already released.
      if (this.m_LinkedDocumentsExtracted != null)
      {
        Module1.DestroyNative(this.m_LinkedDocumentsExtracted);
        // DestroyNative receives the pointer while it is still allocated, and delete follows.
        Module1.delete(this.m_LinkedDocumentsExtracted, 16UL);
        this.m_LinkedDocumentsExtracted = null;
      }
      // Unlike the linked-documents pointer, this one goes to delete without a null check and is
      // then cleared.
      Module1.delete(this.m_ExportLinkHash, 16UL);
      this.m_ExportLinkHash = null;
    }

    protected virtual void Dispose(bool disposing)
    {
      // Native data is released only on the disposing path; a call with false does nothing.
      if (disposing)
        this.ReleaseNativeData();
    }

    public void Dispose()
    {
      this.Dispose(true);
      // The native data was released just above, so the runtime is told to skip finalizing this
      // object.
      GC.SuppressFinalize(this);
    }
  }
}
