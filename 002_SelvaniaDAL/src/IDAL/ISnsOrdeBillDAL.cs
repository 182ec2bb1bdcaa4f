/*
 * Declares a single insert of a Sns_ordebillModel, with a bool outcome.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface ISnsOrdeBillDAL
    {
        bool InsertSns_ordebill(Sns_ordebillModel model);
    }
}
