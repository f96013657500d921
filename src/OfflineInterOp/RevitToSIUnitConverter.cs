/*
 * Converts Revit parameter values to SI values using two static tables that are built once, when
 * the type is first initialized. GetSIUnitFromRevitForgeTypeId looks up a parameter's data type
 * and returns its SIUnit, or unitless if the type is not listed. GetSIValueFromParam then uses
 * that unit's integer value to find a scale factor and multiplies the raw value by it. A caller
 * must resolve the unit first and pass it in, because the value method never sees the data type
 * itself.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ElviLix.Web;

namespace OfflineInterOp
{
    /// <summary>
    /// Instances hold no state of their own, so every instance reads the same static tables and can
    /// be shared or created freely.
    /// </summary>
    public class RevitToSIUnitConverter
    {
        /// <summary>
        /// The conversion table repeats this value as literals, so assigning a new value to this
        /// field does not change any conversion.
        /// </summary>
        public static double k_FeetToMeters = 0.3048;

        /// <summary>
        /// Built by QCFInit during type initialization, before ParamToQuantityMap, since static
        /// initializers run in textual order. Keys are SIUnit values cast to int. The shown code
        /// only reads it after that.
        /// </summary>
        private static Dictionary<int, double> QuantityConversionFactor = QCFInit();
        /// <summary>
        /// Lookups rely on ForgeTypeId's equality and hash code, so a parameter's data type finds
        /// an entry only if it compares equal to one of the SpecTypeId keys.
        /// </summary>
        private static Dictionary<ForgeTypeId, int> ParamToQuantityMap = PTQMInit();


        /// <summary>
        /// Converts a Revit value with given type to its corresponding SI unit value.
        /// </summary>
        /// <param name="unit">The SI unit to convert to.</param>
        /// <param name="paramValue">The Revit value to convert.</param>
        /// <returns>The converted SI value.</returns>
        public double GetSIValueFromParam(SIUnit unit, double paramValue)
        {
            
            // A unit whose integer value has no entry falls back to a factor of 1.0. For example,
            // a unit cast to 3 finds 0.3048, while one cast to 53 finds nothing and keeps its
            // value.
            if (!QuantityConversionFactor.TryGetValue((int)unit,out double factor))
            {
                // The fallback of 1.0 makes an unlisted unit pass its value through unchanged
                // rather than throwing.
                factor = 1.0;
            }
            // The conversion is a pure scale with no offset, so zero stays zero and the sign is
            // kept. For example, 10.0 under key 3 becomes 3.048, and 2.5 under key 34 becomes
            // 2500.0.
            return factor * paramValue;
        }

        /// <summary>
        /// Maps a ForgeTypeId to its corresponding SI unit. If not found, returning unitless by default.
        /// </summary>
        /// <param name="type">The ForgeTypeId of the Revit parameter.</param>
        public SIUnit GetSIUnitFromRevitForgeTypeId(ForgeTypeId type)
        {
            // On a miss the result is SIUnit.unitless, which GetSIValueFromParam then scales by
            // whatever factor that unit's key holds. A null type makes Dictionary.TryGetValue
            // throw ArgumentNullException instead of falling back.
            int sIUnit = ParamToQuantityMap.TryGetValue(type, out sIUnit)? sIUnit : (int)SIUnit.unitless;
            // The stored int always comes from a SIUnit cast in PTQMInit or from the unitless
            // default, so casting it back gives a defined enum member.
            return (SIUnit)sIUnit;
        }


        /// <summary>
        /// Builds the factor table keyed by integer unit values. It has 53 contiguous keys, 0
        /// through 52, so any SIUnit whose integer value falls outside that range gets the 1.0
        /// fallback in GetSIValueFromParam.
        /// </summary>
        private static Dictionary<int, double> QCFInit()
        {
            // Many keys share a factor. Several factors are powers of k_FeetToMeters or their
            // reciprocals: 0.09290304 is 0.3048², 0.028316846592 is 0.3048³, and 3.28083989501312
            // is 1/0.3048. Adding a key that is already present would throw while the type
            // initializes, leaving the class unusable.
            Dictionary<int, double> QCFMap = new Dictionary<int, double>() { 
                { 0,1.0},
                { 1,1.0},
                { 2,1.0},
                { 3,0.3048},
                { 4,0.09290304},
                { 5,0.028316846592},
                { 6,1.0},
                { 7,0.3048},
                { 8,1.0},
                { 9,3.28083989501312},
                { 10,0.09290304},
                { 11,35.3146667214886},
                { 12,0.09290304},
                { 13,10.7639104167097},
                { 14,1.0},
                { 15,3.28083989501312},
                { 16,1.0},
                { 17,0.3048},
                { 18,28.316846592},
                { 19,1.0},
                { 20,0.09290304},
                { 21,1.0},
                { 22,10.7639104167097},
                { 23,1.0},
                { 24,0.09290304},
                { 25,3.28083989501312},
                { 26,0.0107639104167097},
                { 27,1.0},
                { 28,0.3048},
                { 29,9.290304e-05},
                { 30,28.316846592},
                { 31,1.0},
                { 32,304.8},
                { 33,3.28083989501312},
                { 34,1000.0},
                { 35,304800.0},
                { 36,1000.0},
                { 37,10.7639104167097},
                { 38,1.0},
                { 39,100.0},
                { 40,1.0},
                { 41,0.09290304},
                { 42,0.3048},
                { 43,0.09290304},
                { 44,1.0},
                { 45,3.28083989501312},
                { 46,0.0086309748412416},
                { 47,1.0},
                { 48,1.0},
                { 49,0.3048},
                { 50,0.000801843800914862},
                { 51,0.3048},
                { 52,0.028316846592},
        };
            // The same dictionary instance is stored in the static field and is not copied.
            return QCFMap;
        }

        /// <summary>
        /// Maps Revit spec type ids to SIUnit values stored as ints. Many specs share one unit, and
        /// non-numeric specs such as strings, URLs, material references and yes/no map to text or
        /// number rather than to a physical unit.
        /// </summary>
        private static Dictionary<ForgeTypeId, int> PTQMInit()
        {
            // The default-constructed ForgeTypeId is listed explicitly as unitless, which gives
            // the same result as the miss fallback in GetSIUnitFromRevitForgeTypeId. Because a
            // collection initializer calls Add, a duplicate key here throws during type
            // initialization.
            Dictionary<ForgeTypeId, int> PTQMMap = new Dictionary<ForgeTypeId, int>()
        {
        {new ForgeTypeId(),(int)SIUnit.unitless},
        {SpecTypeId.String.Text,(int)SIUnit.text},
        {SpecTypeId.Int.Integer,(int)SIUnit.number},
        {SpecTypeId.Number,(int)SIUnit.number},
        {SpecTypeId.Length,(int)SIUnit.meters},
        {SpecTypeId.Area,(int)SIUnit.squaremeters},
        {SpecTypeId.Volume,(int)SIUnit.cubicmeters},
        {SpecTypeId.Angle,(int)SIUnit.degrees},
        {SpecTypeId.String.Url,(int)SIUnit.text},
        {SpecTypeId.Reference.Material,(int)SIUnit.text},
        {SpecTypeId.Boolean.YesNo,(int)SIUnit.text},
        {SpecTypeId.Force,(int)SIUnit.newton},
        {SpecTypeId.LinearForce,(int)SIUnit.newtonpermeter},
        {SpecTypeId.AreaForce,(int)SIUnit.newtonpersquaremeter},
        {SpecTypeId.Moment,(int)SIUnit.newtonmeter},
        {SpecTypeId.Int.NumberOfPoles,(int)SIUnit.number},
        {SpecTypeId.Reference.LoadClassification,(int)SIUnit.text},
        {SpecTypeId.HvacDensity,(int)SIUnit.kilogrampermeteroncubic},
        {SpecTypeId.HvacEnergy,(int)SIUnit.joules},
        {SpecTypeId.HvacFriction,(int)SIUnit.pascalspermeter},
        {SpecTypeId.HvacPower,(int)SIUnit.joules},
        {SpecTypeId.HvacPowerDensity,(int)SIUnit.wattspersquaremeter},
        {SpecTypeId.HvacPressure,(int)SIUnit.pascals},
        {SpecTypeId.HvacTemperature,(int)SIUnit.kelvin},
        {SpecTypeId.HvacVelocity,(int)SIUnit.metersperminute},
        {SpecTypeId.AirFlow,(int)SIUnit.cubicmetersperminute},
        {SpecTypeId.DuctSize,(int)SIUnit.meters},
        {SpecTypeId.CrossSection,(int)SIUnit.squaremeters},
        {SpecTypeId.HeatGain,(int)SIUnit.joules},
        {SpecTypeId.Current,(int)SIUnit.amperes},
        {SpecTypeId.ElectricalPotential,(int)SIUnit.volts},
        {SpecTypeId.ElectricalFrequency,(int)SIUnit.hertz},
        {SpecTypeId.Illuminance,(int)SIUnit.lux},
        {SpecTypeId.LuminousFlux,(int)SIUnit.lumens},
        {SpecTypeId.ElectricalPower,(int)SIUnit.joules},
        {SpecTypeId.HvacRoughness,(int)SIUnit.meters},
        {SpecTypeId.ApparentPower,(int)SIUnit.voltamperes},
        {SpecTypeId.ElectricalPowerDensity,(int)SIUnit.wattspersquaremeter},
        {SpecTypeId.PipingDensity,(int)SIUnit.kilogrampermeteroncubic},
        {SpecTypeId.Flow,(int)SIUnit.cubicmetersperminute},
        {SpecTypeId.PipingFriction,(int)SIUnit.pascalspermeter},
        {SpecTypeId.PipingPressure,(int)SIUnit.pascals},
        {SpecTypeId.PipingTemperature,(int)SIUnit.kelvin},
        {SpecTypeId.PipingVelocity,(int)SIUnit.metersperminute},
        {SpecTypeId.PipingViscosity,(int)SIUnit.squaremeterpersecond},
        {SpecTypeId.PipeSize,(int)SIUnit.meters},
        {SpecTypeId.PipingRoughness,(int)SIUnit.meters},
        {SpecTypeId.Stress,(int)SIUnit.pascals},
        {SpecTypeId.UnitWeight,(int)SIUnit.kilogramforcepermeteroncubic},
        {SpecTypeId.ThermalExpansionCoefficient,(int)SIUnit.kelvinmeters},
        {SpecTypeId.LinearMoment,(int)SIUnit.kilogramforcemeperradian},
        {SpecTypeId.PipingVolume,(int)SIUnit.cubicmeterperkilogramforce},
        {SpecTypeId.HvacViscosity,(int)SIUnit.squaremeterpersecond},
        {SpecTypeId.HeatTransferCoefficient,(int)SIUnit.wattspersquaremeterkelvin},
        {SpecTypeId.AirFlowDensity,(int)SIUnit.kilogramforcepersecondoncubic},
        {SpecTypeId.Slope,(int)SIUnit.degrees},
        {SpecTypeId.CoolingLoad,(int)SIUnit.joules},
        {SpecTypeId.CoolingLoadDividedByArea,(int)SIUnit.wattspersquaremeter},
        {SpecTypeId.CoolingLoadDividedByVolume,(int)SIUnit.joulespercubicmeter},
        {SpecTypeId.HeatingLoad,(int)SIUnit.joules},
        {SpecTypeId.HeatingLoadDividedByArea,(int)SIUnit.wattspersquaremeter},
        {SpecTypeId.HeatingLoadDividedByVolume,(int)SIUnit.joulespercubicmeter},
        {SpecTypeId.AirFlowDividedByVolume,(int)SIUnit.oundspercubicfeet},
        {SpecTypeId.AirFlowDividedByCoolingLoad,(int)SIUnit.cubicmeterspersecondperhour},
        {SpecTypeId.AreaDividedByCoolingLoad,(int)SIUnit.squaremetersperkilogramforce},
        {SpecTypeId.WireDiameter,(int)SIUnit.meters},
        {SpecTypeId.HvacSlope,(int)SIUnit.degrees},
        {SpecTypeId.PipingSlope,(int)SIUnit.degrees},
        {SpecTypeId.Currency,(int)SIUnit.number},
        {SpecTypeId.Efficacy,(int)SIUnit.lumensperwatt},
        {SpecTypeId.Wattage,(int)SIUnit.joules},
        {SpecTypeId.ColorTemperature,(int)SIUnit.kelvin},
        {SpecTypeId.LuminousIntensity,(int)SIUnit.candela},
        {SpecTypeId.Luminance,(int)SIUnit.lux},
        {SpecTypeId.AreaDividedByHeatingLoad,(int)SIUnit.squaremetersperkilogramforce},
        {SpecTypeId.Factor,(int)SIUnit.number},
        {SpecTypeId.ElectricalTemperature,(int)SIUnit.kelvin},
        {SpecTypeId.CableTraySize,(int)SIUnit.meters},
        {SpecTypeId.ConduitSize,(int)SIUnit.meters},
        {SpecTypeId.ReinforcementVolume,(int)SIUnit.cubicmeters},
        {SpecTypeId.ReinforcementLength,(int)SIUnit.meters},
        {SpecTypeId.DemandFactor,(int)SIUnit.percent},
        {SpecTypeId.DuctInsulationThickness,(int)SIUnit.meters},
        {SpecTypeId.DuctLiningThickness,(int)SIUnit.meters},
        {SpecTypeId.PipeInsulationThickness,(int)SIUnit.meters},
        {SpecTypeId.ThermalResistance,(int)SIUnit.rvalues},
        {SpecTypeId.ThermalMass,(int)SIUnit.joulespercubiccelsiusdegree},
        {SpecTypeId.Acceleration,(int)SIUnit.metersperminuteonpersecond},
        {SpecTypeId.BarDiameter,(int)SIUnit.meters},
        {SpecTypeId.CrackWidth,(int)SIUnit.meters},
        {SpecTypeId.Displacement,(int)SIUnit.meters},
        {SpecTypeId.Energy,(int)SIUnit.energy},
        {SpecTypeId.StructuralFrequency,(int)SIUnit.hertz},
        {SpecTypeId.Mass,(int)SIUnit.kilograms},
        {SpecTypeId.MassPerUnitLength,(int)SIUnit.kilogrampermeter},
        {SpecTypeId.MomentOfInertia,(int)SIUnit.meterskilograms},
        {SpecTypeId.Period,(int)SIUnit.seconds},
        {SpecTypeId.Pulsation,(int)SIUnit.radianspersecond},
        {SpecTypeId.ReinforcementArea,(int)SIUnit.squaremeters},
        {SpecTypeId.ReinforcementAreaPerUnitLength,(int)SIUnit.perimeters},
        {SpecTypeId.ReinforcementCover,(int)SIUnit.meters},
        {SpecTypeId.ReinforcementSpacing,(int)SIUnit.meters},
        {SpecTypeId.Rotation,(int)SIUnit.degrees},
        {SpecTypeId.SectionArea,(int)SIUnit.squaremeters},
        {SpecTypeId.SectionDimension,(int)SIUnit.meters},
        {SpecTypeId.SectionModulus,(int)SIUnit.cubicmeters},
        {SpecTypeId.SectionProperty,(int)SIUnit.meters},
        {SpecTypeId.StructuralVelocity,(int)SIUnit.metersperminute},
        {SpecTypeId.WarpingConstant,(int)SIUnit.metersquards},
        {SpecTypeId.Weight,(int)SIUnit.newton},
        {SpecTypeId.WeightPerUnitLength,(int)SIUnit.newtonpermeter},
        {SpecTypeId.ThermalConductivity,(int)SIUnit.btuperhourfootfahrenheit},
        {SpecTypeId.SpecificHeat,(int)SIUnit.joulespercubiccelsiusdegree},
        {SpecTypeId.SpecificHeatOfVaporization,(int)SIUnit.energy},
        {SpecTypeId.Permeability,(int)SIUnit.number},
        {SpecTypeId.ElectricalResistivity,(int)SIUnit.ohmmeters},
        {SpecTypeId.MassDensity,(int)SIUnit.kilogrampermeteroncubic},
        };
            // The map is returned once to the static field initializer and is then only read
            // through GetSIUnitFromRevitForgeTypeId.
            return PTQMMap;
        }
    }
}
