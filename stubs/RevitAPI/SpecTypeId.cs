// Stand-in for the host CAD program's spec ids: one ForgeTypeId a spec, named after it.
namespace Autodesk.Revit.DB
{
    public static class SpecTypeId
    {
        /// <summary>
        /// Each TypeId here is "spec:" plus the member's name, while the host program's ids are
        /// versioned schema strings; comparing these ForgeTypeId objects still works, as equality
        /// goes by TypeId, but code that reads or parses the TypeId text sees other strings than in
        /// the host program.
        /// </summary>
        public static ForgeTypeId Acceleration { get; } = new ForgeTypeId("spec:Acceleration");
        public static ForgeTypeId AirFlow { get; } = new ForgeTypeId("spec:AirFlow");
        public static ForgeTypeId AirFlowDensity { get; } = new ForgeTypeId("spec:AirFlowDensity");
        public static ForgeTypeId AirFlowDividedByCoolingLoad { get; } = new ForgeTypeId("spec:AirFlowDividedByCoolingLoad");
        public static ForgeTypeId AirFlowDividedByVolume { get; } = new ForgeTypeId("spec:AirFlowDividedByVolume");
        public static ForgeTypeId Angle { get; } = new ForgeTypeId("spec:Angle");
        public static ForgeTypeId ApparentPower { get; } = new ForgeTypeId("spec:ApparentPower");
        public static ForgeTypeId Area { get; } = new ForgeTypeId("spec:Area");
        public static ForgeTypeId AreaDividedByCoolingLoad { get; } = new ForgeTypeId("spec:AreaDividedByCoolingLoad");
        public static ForgeTypeId AreaDividedByHeatingLoad { get; } = new ForgeTypeId("spec:AreaDividedByHeatingLoad");
        public static ForgeTypeId AreaForce { get; } = new ForgeTypeId("spec:AreaForce");
        public static ForgeTypeId BarDiameter { get; } = new ForgeTypeId("spec:BarDiameter");
        public static ForgeTypeId CableTraySize { get; } = new ForgeTypeId("spec:CableTraySize");
        public static ForgeTypeId ColorTemperature { get; } = new ForgeTypeId("spec:ColorTemperature");
        public static ForgeTypeId ConduitSize { get; } = new ForgeTypeId("spec:ConduitSize");
        public static ForgeTypeId CoolingLoad { get; } = new ForgeTypeId("spec:CoolingLoad");
        public static ForgeTypeId CoolingLoadDividedByArea { get; } = new ForgeTypeId("spec:CoolingLoadDividedByArea");
        public static ForgeTypeId CoolingLoadDividedByVolume { get; } = new ForgeTypeId("spec:CoolingLoadDividedByVolume");
        public static ForgeTypeId CrackWidth { get; } = new ForgeTypeId("spec:CrackWidth");
        public static ForgeTypeId CrossSection { get; } = new ForgeTypeId("spec:CrossSection");
        public static ForgeTypeId Currency { get; } = new ForgeTypeId("spec:Currency");
        public static ForgeTypeId Current { get; } = new ForgeTypeId("spec:Current");
        public static ForgeTypeId DemandFactor { get; } = new ForgeTypeId("spec:DemandFactor");
        public static ForgeTypeId Displacement { get; } = new ForgeTypeId("spec:Displacement");
        public static ForgeTypeId DuctInsulationThickness { get; } = new ForgeTypeId("spec:DuctInsulationThickness");
        public static ForgeTypeId DuctLiningThickness { get; } = new ForgeTypeId("spec:DuctLiningThickness");
        public static ForgeTypeId DuctSize { get; } = new ForgeTypeId("spec:DuctSize");
        public static ForgeTypeId Efficacy { get; } = new ForgeTypeId("spec:Efficacy");
        public static ForgeTypeId ElectricalFrequency { get; } = new ForgeTypeId("spec:ElectricalFrequency");
        public static ForgeTypeId ElectricalPotential { get; } = new ForgeTypeId("spec:ElectricalPotential");
        public static ForgeTypeId ElectricalPower { get; } = new ForgeTypeId("spec:ElectricalPower");
        public static ForgeTypeId ElectricalPowerDensity { get; } = new ForgeTypeId("spec:ElectricalPowerDensity");
        public static ForgeTypeId ElectricalResistivity { get; } = new ForgeTypeId("spec:ElectricalResistivity");
        public static ForgeTypeId ElectricalTemperature { get; } = new ForgeTypeId("spec:ElectricalTemperature");
        public static ForgeTypeId Energy { get; } = new ForgeTypeId("spec:Energy");
        public static ForgeTypeId Factor { get; } = new ForgeTypeId("spec:Factor");
        public static ForgeTypeId Flow { get; } = new ForgeTypeId("spec:Flow");
        public static ForgeTypeId Force { get; } = new ForgeTypeId("spec:Force");
        public static ForgeTypeId HeatGain { get; } = new ForgeTypeId("spec:HeatGain");
        public static ForgeTypeId HeatTransferCoefficient { get; } = new ForgeTypeId("spec:HeatTransferCoefficient");
        public static ForgeTypeId HeatingLoad { get; } = new ForgeTypeId("spec:HeatingLoad");
        public static ForgeTypeId HeatingLoadDividedByArea { get; } = new ForgeTypeId("spec:HeatingLoadDividedByArea");
        public static ForgeTypeId HeatingLoadDividedByVolume { get; } = new ForgeTypeId("spec:HeatingLoadDividedByVolume");
        public static ForgeTypeId HvacDensity { get; } = new ForgeTypeId("spec:HvacDensity");
        public static ForgeTypeId HvacEnergy { get; } = new ForgeTypeId("spec:HvacEnergy");
        public static ForgeTypeId HvacFriction { get; } = new ForgeTypeId("spec:HvacFriction");
        public static ForgeTypeId HvacPower { get; } = new ForgeTypeId("spec:HvacPower");
        public static ForgeTypeId HvacPowerDensity { get; } = new ForgeTypeId("spec:HvacPowerDensity");
        public static ForgeTypeId HvacPressure { get; } = new ForgeTypeId("spec:HvacPressure");
        public static ForgeTypeId HvacRoughness { get; } = new ForgeTypeId("spec:HvacRoughness");
        public static ForgeTypeId HvacSlope { get; } = new ForgeTypeId("spec:HvacSlope");
        public static ForgeTypeId HvacTemperature { get; } = new ForgeTypeId("spec:HvacTemperature");
        public static ForgeTypeId HvacVelocity { get; } = new ForgeTypeId("spec:HvacVelocity");
        public static ForgeTypeId HvacViscosity { get; } = new ForgeTypeId("spec:HvacViscosity");
        public static ForgeTypeId Illuminance { get; } = new ForgeTypeId("spec:Illuminance");
        public static ForgeTypeId Length { get; } = new ForgeTypeId("spec:Length");
        public static ForgeTypeId LinearForce { get; } = new ForgeTypeId("spec:LinearForce");
        public static ForgeTypeId LinearMoment { get; } = new ForgeTypeId("spec:LinearMoment");
        public static ForgeTypeId Luminance { get; } = new ForgeTypeId("spec:Luminance");
        public static ForgeTypeId LuminousFlux { get; } = new ForgeTypeId("spec:LuminousFlux");
        public static ForgeTypeId LuminousIntensity { get; } = new ForgeTypeId("spec:LuminousIntensity");
        public static ForgeTypeId Mass { get; } = new ForgeTypeId("spec:Mass");
        public static ForgeTypeId MassDensity { get; } = new ForgeTypeId("spec:MassDensity");
        public static ForgeTypeId MassPerUnitArea { get; } = new ForgeTypeId("spec:MassPerUnitArea");
        public static ForgeTypeId MassPerUnitLength { get; } = new ForgeTypeId("spec:MassPerUnitLength");
        public static ForgeTypeId Moment { get; } = new ForgeTypeId("spec:Moment");
        public static ForgeTypeId MomentOfInertia { get; } = new ForgeTypeId("spec:MomentOfInertia");
        public static ForgeTypeId Number { get; } = new ForgeTypeId("spec:Number");
        public static ForgeTypeId Period { get; } = new ForgeTypeId("spec:Period");
        public static ForgeTypeId Permeability { get; } = new ForgeTypeId("spec:Permeability");
        public static ForgeTypeId PipeInsulationThickness { get; } = new ForgeTypeId("spec:PipeInsulationThickness");
        public static ForgeTypeId PipeSize { get; } = new ForgeTypeId("spec:PipeSize");
        public static ForgeTypeId PipingDensity { get; } = new ForgeTypeId("spec:PipingDensity");
        public static ForgeTypeId PipingFriction { get; } = new ForgeTypeId("spec:PipingFriction");
        public static ForgeTypeId PipingPressure { get; } = new ForgeTypeId("spec:PipingPressure");
        public static ForgeTypeId PipingRoughness { get; } = new ForgeTypeId("spec:PipingRoughness");
        public static ForgeTypeId PipingSlope { get; } = new ForgeTypeId("spec:PipingSlope");
        public static ForgeTypeId PipingTemperature { get; } = new ForgeTypeId("spec:PipingTemperature");
        public static ForgeTypeId PipingVelocity { get; } = new ForgeTypeId("spec:PipingVelocity");
        public static ForgeTypeId PipingViscosity { get; } = new ForgeTypeId("spec:PipingViscosity");
        public static ForgeTypeId PipingVolume { get; } = new ForgeTypeId("spec:PipingVolume");
        public static ForgeTypeId Pulsation { get; } = new ForgeTypeId("spec:Pulsation");
        public static ForgeTypeId ReinforcementArea { get; } = new ForgeTypeId("spec:ReinforcementArea");
        public static ForgeTypeId ReinforcementAreaPerUnitLength { get; } = new ForgeTypeId("spec:ReinforcementAreaPerUnitLength");
        public static ForgeTypeId ReinforcementCover { get; } = new ForgeTypeId("spec:ReinforcementCover");
        public static ForgeTypeId ReinforcementLength { get; } = new ForgeTypeId("spec:ReinforcementLength");
        public static ForgeTypeId ReinforcementSpacing { get; } = new ForgeTypeId("spec:ReinforcementSpacing");
        public static ForgeTypeId ReinforcementVolume { get; } = new ForgeTypeId("spec:ReinforcementVolume");
        public static ForgeTypeId Rotation { get; } = new ForgeTypeId("spec:Rotation");
        public static ForgeTypeId SectionArea { get; } = new ForgeTypeId("spec:SectionArea");
        public static ForgeTypeId SectionDimension { get; } = new ForgeTypeId("spec:SectionDimension");
        public static ForgeTypeId SectionModulus { get; } = new ForgeTypeId("spec:SectionModulus");
        public static ForgeTypeId SectionProperty { get; } = new ForgeTypeId("spec:SectionProperty");
        public static ForgeTypeId Slope { get; } = new ForgeTypeId("spec:Slope");
        public static ForgeTypeId SpecificHeat { get; } = new ForgeTypeId("spec:SpecificHeat");
        public static ForgeTypeId SpecificHeatOfVaporization { get; } = new ForgeTypeId("spec:SpecificHeatOfVaporization");
        public static ForgeTypeId Stress { get; } = new ForgeTypeId("spec:Stress");
        public static ForgeTypeId StructuralFrequency { get; } = new ForgeTypeId("spec:StructuralFrequency");
        public static ForgeTypeId StructuralVelocity { get; } = new ForgeTypeId("spec:StructuralVelocity");
        public static ForgeTypeId ThermalConductivity { get; } = new ForgeTypeId("spec:ThermalConductivity");
        public static ForgeTypeId ThermalExpansionCoefficient { get; } = new ForgeTypeId("spec:ThermalExpansionCoefficient");
        public static ForgeTypeId ThermalMass { get; } = new ForgeTypeId("spec:ThermalMass");
        public static ForgeTypeId ThermalResistance { get; } = new ForgeTypeId("spec:ThermalResistance");
        public static ForgeTypeId UnitWeight { get; } = new ForgeTypeId("spec:UnitWeight");
        public static ForgeTypeId Volume { get; } = new ForgeTypeId("spec:Volume");
        public static ForgeTypeId WarpingConstant { get; } = new ForgeTypeId("spec:WarpingConstant");
        public static ForgeTypeId Wattage { get; } = new ForgeTypeId("spec:Wattage");
        public static ForgeTypeId Weight { get; } = new ForgeTypeId("spec:Weight");
        public static ForgeTypeId WeightPerUnitLength { get; } = new ForgeTypeId("spec:WeightPerUnitLength");
        public static ForgeTypeId WireDiameter { get; } = new ForgeTypeId("spec:WireDiameter");

        public static class Boolean
        {
            public static ForgeTypeId YesNo { get; } = new ForgeTypeId("spec:Boolean.YesNo");
        }

        public static class Int
        {
            public static ForgeTypeId Integer { get; } = new ForgeTypeId("spec:Int.Integer");
            public static ForgeTypeId NumberOfPoles { get; } = new ForgeTypeId("spec:Int.NumberOfPoles");
        }

        public static class Reference
        {
            public static ForgeTypeId Image { get; } = new ForgeTypeId("spec:Reference.Image");
            public static ForgeTypeId LoadClassification { get; } = new ForgeTypeId("spec:Reference.LoadClassification");
            public static ForgeTypeId Material { get; } = new ForgeTypeId("spec:Reference.Material");
        }

        public static class String
        {
            public static ForgeTypeId Text { get; } = new ForgeTypeId("spec:String.Text");
            public static ForgeTypeId Url { get; } = new ForgeTypeId("spec:String.Url");
        }
    }
}
