/*
 * Lists the CAD hosts the program can target, with None as zero.
 */
namespace DrawMachine
{
    internal enum ECADprogram
    {
        None = 0,
        AutoCAD = 1,
        MicroStation = 2
    }
}
