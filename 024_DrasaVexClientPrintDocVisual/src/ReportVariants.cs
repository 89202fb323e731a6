/*
 * Collects report variants in a one-based array that grows by one per add, either from XML print
 * templates or as PDF417 entries. Template entries take their service type from the template root
 * and get their own running template number. IsAbsentVariants scans the parts of every variant to
 * tell whether the user has any real choice to make.
 */
namespace DrasaVex.Client.PrintDoc.Visual
{
    using System;
    using System.Xml;
    
    class ReportVariants
    {
    	/// <summary>
    	/// One-based like the variant indexes, so 1 points at the first added variant.
    	/// </summary>
    	public Int32 Selected;
    	private ReportVariant[] fVariants;
    	private Int32 fCount;
        private Int32 fCurrTemplateIndex;
    
    	#region Стандартные методы класса
    
    	private void Class_Initialize()
    	{
    		fVariants = new ReportVariant[1];
    		fCount = 0;
    		Selected = 1;
            fCurrTemplateIndex = 0;
    	}
    
    	#endregion
    
    	#region Методы
    
    	public ReportVariant Variants(Int32 aIndex)
    	{
    		ReportVariant functionReturnValue = null;
    		if (aIndex > 0 && aIndex <= fCount)
    		{
    			functionReturnValue = fVariants[aIndex];
    		}
    		return functionReturnValue;
    	}
    
    	public Int32 Count()
    	{
    		return fCount;
    	}
    
    	/// <summary>
    	/// Parts is never left null: a missing aParts is replaced with an empty collection, so
    	/// later loops over Parts need no null check.
    	/// </summary>
    	public void AddTemplate(String aName, XmlDocument aPrintTemplate, PrintingParts aParts)
    	{
    		Expand();
    		fVariants[fCount] = new ReportVariant();
    		fVariants[fCount].Name = aName;
    		fVariants[fCount].IsPdf417 = false;
    		fVariants[fCount].PrintTemplate = aPrintTemplate;

    		// Определим вид документа (вид электронной услуги) 19.10.21
    		if (aPrintTemplate != null)
            {
                // Only a root named TemplateDoc is read; a missing or empty ServiceType attribute
                // leaves ServiceType unset.
                if (aPrintTemplate.SelectSingleNode("TemplateDoc") is XmlElement xmlElement)
                {
                    dynamic serviceType = xmlElement.GetAttribute("ServiceType");
                    if (serviceType != "")
                    {
                        fVariants[fCount].ServiceType = serviceType;
                    }
                }
            }
            
    		if (aParts == null)
    		{
    			fVariants[fCount].Parts = new PrintingParts();
    		}
    		else
    		{
    			fVariants[fCount].Parts = aParts;
    		}
            // Only templates advance this counter, so adding template, PDF417, template gives the
            // two templates IndexOfTemplate 1 and 2.
            fCurrTemplateIndex++; // Для дополнительных стандартных отчетов (если будет много и нужен будет индекс)
            fVariants[fCount].IndexOfTemplate = fCurrTemplateIndex;
    	}
    
    	public void AddPdf417(String aName)
    	{
    		Expand();
    		fVariants[fCount] = new ReportVariant();
    		fVariants[fCount].Name = aName;
    		fVariants[fCount].IsPdf417 = true;
    		fVariants[fCount].Parts = new PrintingParts();
    	}
    
    	/// <summary>
    	/// The count is raised before resizing, and the array length is count plus one to keep slot
    	/// 0 unused.
    	/// </summary>
    	private void Expand()
    	{
    		fCount++;
    		Array.Resize(ref fVariants, fCount + 1);
    	}
    
        /// <summary>
        /// Отсутствуют ли варианты для выбора
        /// </summary>
    	public Boolean IsAbsentVariants()
    	{
    		Int32 variantsCount = 0;
    
    		Int32 i;
    		Int32 j;
    		for (i = 1; i <= fCount; i++)
    		{
    			PrintingParts parts = fVariants[i].Parts;
    			for (j = 1; j <= parts.Count(); j++)
    			{
    				if (parts.Parts(j).AllowedByProgram)
    				{
    					variantsCount++;
    				}
    				if (variantsCount > 1)
    				{
    					break;
    				}
    			}
    			if (variantsCount > 1)
    			{
    				break;
    			}
    		}
    
    		return variantsCount <= 1;
    	}
    
    	#endregion
    }
}
