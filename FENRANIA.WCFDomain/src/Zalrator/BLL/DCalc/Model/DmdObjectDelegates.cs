/*
 * Declares two delegates for dimension-change notifications that pass the affected DmdOutline, and
 * an interface with hooks that run before an update and after a load.
 */
using System;
using System.CodeDom;
using System.ComponentModel.DataAnnotations.Schema;
using FENRANIA.WCFDomain.Core;
using FENRANIA.WCFDomain.Models.Abstaractions;
using Zalrator.BLL.DCalc.Enumeration;

namespace Zalrator.BLL.DCalc.Model
{
    public delegate void DmdObjectDimesionsChangedHandler(object sender, DmdOutline outline, EventArgs e);

    /// <summary>
    /// It has the same signature as the object handler, so one method can serve as either.
    /// </summary>
    public delegate void DmdOutlineDimesionsChangedHandler(object sender, DmdOutline outline, EventArgs e);

    public interface IExtendedEntity
    {
        void BeforeUpdate();
        void AfterLoad();
    }

}
