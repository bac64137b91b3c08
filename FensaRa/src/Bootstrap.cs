/*
 * Declares two empty classes whose only members are parameterless constructors.
 */
using System.Reflection.Emit;
using System.Management;

namespace FensaRa
{
    public class TypeChk
    {
        public TypeChk()
        { }
    }

    internal class ArrayList<T>
    {
        public ArrayList()
        { }
    }
}
