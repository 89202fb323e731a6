/*
 * Plain data record tying a formula string to an id, report id, key template and calculation
 * attribute.
 */
using System;

namespace DrasaVex.Client.Main.Controller.Calculate.Formula
{
    public class B2Formula
    {
        public string Id;
        public string ReportId;
        public string KeyTemplate;
        public Enums.CalculateAttributeEnum Attribute;
        public string Formula;
    }
}
