/*
 * Declares storing a code for the moble value and reading the stored mc_codeModel back by that
 * same value.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    public interface IVerificAtionDAL
    {
        bool createCade(string moble, string code);
        mc_codeModel GetVmodel(string moble);
    }
}
