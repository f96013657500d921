// Stand-in for the native engine's element database (RendArc.Database), not rebuilt here: it
// keeps each element it is given, with its parameters, in managed lists behind a GCHandle, so
// a reader can take them back out. Nothing is written to a file.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public static unsafe partial class RendArc
{
    public struct Database
    {
        public IntPtr m_Records;

        public struct Level { }

        public struct Phase { }

        /// <summary>One element as the database holds it.</summary>
        public class Record
        {
            public int m_Id;
            public string m_Name;
            public string m_Category;
            public List<Parameter> m_Parameters = new List<Parameter>();
        }

        public static Database* Create()
        {
            var database = (Database*)Module1.@new((ulong)sizeof(Database));
            database->m_Records = GCHandle.ToIntPtr(GCHandle.Alloc(new List<Record>()));
            return database;
        }

        public static void Destroy(Database* database)
        {
            GCHandle.FromIntPtr(database->m_Records).Free();
            Module1.delete(database, (ulong)sizeof(Database));
        }

        public List<Record> Records => (List<Record>)GCHandle.FromIntPtr(m_Records).Target;

        public Record AddElement(int id, string name, string category)
        {
            var record = new Record { m_Id = id, m_Name = name, m_Category = category };
            Records.Add(record);
            return record;
        }
    }

    /// <summary>One parameter of a database element: its name, type and value.</summary>
    public class Parameter
    {
        public enum eParameterType { NONE, eAngle, eArea, eAreaForce, eElectrical_ApparentPower, eElectrical_CableTraySize, eElectrical_ColorTemperature, eElectrical_ConduitSize, eElectrical_Current, eElectrical_Efficacy, eElectrical_Frequency, eElectrical_Illuminance, eElectrical_Luminance, eElectrical_LuminousFlux, eElectrical_LuminousIntensity, eElectrical_Potential, eElectrical_Power, eElectrical_PowerDensity, eElectrical_Slope, eElectrical_Temperature, eElectrical_Wattage, eElectrical_WireDiameter, eForce, eHVAC_AirFlow, eHVAC_AirFlowDensity, eHVAC_AirFlowDividedByCoolingLoad, eHVAC_AirFlowDividedByVolume, eHVAC_AreaDividedByCoolingLoad, eHVAC_AreaDividedByHeatingLoad, eHVAC_CoolingLoad, eHVAC_CoolingLoadDividedByArea, eHVAC_CoolingLoadDividedByVolume, eHVAC_CrossSection, eHVAC_Density, eHVAC_DuctInsulationThickness, eHVAC_DuctLiningThickness, eHVAC_DuctSize, eHVAC_Energy, eHVAC_Friction, eHVAC_HeatGain, eHVAC_HeatTransferCoefficient, eHVAC_HeatingLoad, eHVAC_HeatingLoadDividedByArea, eHVAC_HeatingLoadDividedByVolume, eHVAC_Power, eHVAC_PowerDensity, eHVAC_Pressure, eHVAC_Roughness, eHVAC_Slope, eHVAC_Temperature, eHVAC_ThermalMass, eHVAC_ThermalResistance, eHVAC_Velocity, eHVAC_Viscosity, eImage, eLength, eLinearForce, eLoadClassification, eMaterial, eMoment, eNumber_Currency, eNumber_DemandFactor, eNumber_Factor, eNumber_Integer, eNumber_Number, eNumber_NumberOfPoles, ePiping_Density, ePiping_Flow, ePiping_Friction, ePiping_LinearMoment, ePiping_PipeInsulationThickness, ePiping_PipeSize, ePiping_Pressure, ePiping_Roughness, ePiping_Slope, ePiping_Stress, ePiping_Temperature, ePiping_ThermalExpansionCoefficient, ePiping_UnitWeight, ePiping_Velocity, ePiping_Viscosity, ePiping_Volume, eString_Text, eStructural_Acceleration, eStructural_Area, eStructural_BarDiameter, eStructural_CrackWidth, eStructural_Displacement, eStructural_Energy, eStructural_Frequency, eStructural_Mass, eStructural_MassPerUnitLength, eStructural_MomentOfInertia, eStructural_Period, eStructural_Pulsation, eStructural_ReinforcementArea, eStructural_ReinforcementAreaPerUnitLength, eStructural_ReinforcementCover, eStructural_ReinforcementLength, eStructural_ReinforcementSpacing, eStructural_ReinforcementVolume, eStructural_Rotation, eStructural_SectionArea, eStructural_SectionDimension, eStructural_SectionModulus, eStructural_SectionProperty, eStructural_Velocity, eStructural_WarpingConstant, eStructural_Weight, eStructural_WeightPerUnitLength, eThermal_ElectricalResistivity, eThermal_MassDensity, eThermal_MassPerUnitArea, eThermal_Permeability, eThermal_SpecificHeat, eThermal_SpecificHeatOfVaporization, eThermal_ThermalConductivity, eUrl, eVolume, eYesNo }

        public string m_Name;
        public eParameterType m_Type;
        public object m_Value;
    }
}
