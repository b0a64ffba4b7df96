/*
 * Plain per-extruder state record, identified by an id, whose public fields callers read and write
 * directly.
 */
namespace Ralrabex.ThirdParty.GCode
{
    public class ExtruderData
    {
        public int id;
        public float temperature;
        public float e; // the amount of filament on this extruder;
        public float emax;
        public float lastE;

        public float eOffset;
       
        public bool retracted = false;

        /// <summary>
        /// Only id is set here; every other field starts at zero or false.
        /// </summary>
        public ExtruderData(int _id)
        {
            id = _id;
        }
    }
}
