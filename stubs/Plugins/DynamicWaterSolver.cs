// Stand-in for the water asset's solver: a type only (IDynamicWaterSettings names it).
namespace IxdaRen.DynamicWaterSystem
{
    public class DynamicWaterSolver { }
}
