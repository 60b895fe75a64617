/*
 * Creates shape builders from a type name and runs them against a DmdObject, returning the
 * validation messages. A single shared instance is exposed through Instance; it keeps no state
 * between calls.
 */
#region

using System;
using Zalrator.BLL.DCalc.Model;

#endregion

namespace DemandCalcLib.Core.ObjectRepository
{
    public class ObjectLibraryCreator
    {
        #region Singleton

        private static readonly ObjectLibraryCreator _instance = new ObjectLibraryCreator();

        public static ObjectLibraryCreator Instance => _instance;

        #endregion


        /// <summary>
        /// Tries Type.GetType first, then asks each assembly loaded in the current AppDomain;
        /// returns null when none knows the name. Activator.CreateInstance needs a public
        /// parameterless constructor, which the builders here have.
        /// </summary>
        public object GetInstance(string strFullyQualifiedName)
        {
            Type objType = Type.GetType(strFullyQualifiedName);
            if (objType != null)
                return Activator.CreateInstance(objType);
            foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                objType = asm.GetType(strFullyQualifiedName);
                if (objType != null)
                    return Activator.CreateInstance(objType);
            }
            return null;
        }
        public String CheckParameters(DmdObject curObject, String ClassTypeName)
        {
            var message = String.Empty;

            // A fresh builder starts with its registered defaults, which PrepareParameters
            // replaces with the object's stored values. A name that does not resolve to an
            // ObjectBase yields an empty message and leaves the object unchanged.
            var objectBase = GetInstance(ClassTypeName) as ObjectBase;
            if (objectBase != null)
            {
                objectBase.DmdObject = curObject;
                message = objectBase.PrepareParameters();
            }

            return message;
        }
        public String Prepare(DmdObject curObject, String ClassTypeName)
        {
            var message = String.Empty;

            var objectBase = GetInstance(ClassTypeName) as ObjectBase;
            if (objectBase != null)
            {
                objectBase.DmdObject = curObject;
                message = objectBase.PrepareParameters();

                // Runs after validation so the outlines are built from the corrected values.
                objectBase.CalculateDim();
            }

            return message;
        }
        /// <summary>
        /// Same flow with a caller-supplied builder, which keeps the new DmdObject and the
        /// reconciled parameter values afterwards.
        /// </summary>
        public String Prepare(DmdObject curObject, ObjectBase roofBase)
        {
            var message = String.Empty;

            if (roofBase != null)
            {
                roofBase.DmdObject = curObject;
                message = roofBase.PrepareParameters();
                roofBase.CalculateDim();
            }

            return message;
        }

    }
}
