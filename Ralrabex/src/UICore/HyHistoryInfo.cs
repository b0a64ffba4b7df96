/*
 * Pairs a command type with its argument array, settable only within this assembly.
 */
using System;
using System.Windows.Forms;
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.UICore
{
    public class HyHistoryInfo
    {
        internal HyCommandType CommandType { get; set; }
        internal Object[] Argument { get; set; }
    }
}
