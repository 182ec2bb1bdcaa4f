/*
 * Declares the commission settlement data-access contract, which currently has no members, so any
 * class can implement it without adding anything.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface ICommissionSettlementDAL
    {
    }
}
