/*
 * Serializable carrier for a print template: a list of PrnItemSet entries plus a heading title.
 */
using Models.PrintModels;
using System;
using System.Collections.Generic;

namespace Models.DtoModels
{
    [Serializable]
    public  class PrintTemplateDto
    {
        public List<PrnItemSet> prnItemSetList { get; set; }
        public string HeadTitle { get; set; }
    }
}
