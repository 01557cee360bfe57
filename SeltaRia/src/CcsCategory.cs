using System;
using System.Collections;

namespace SeltaRia
{
	// A category has a category, and a collection of property specs
	// that are to go under it.
	public class CcsCategory
	{
		private CcsPropertyCategory m_categoryInfo;
		private ArrayList m_specs; // This holds child PropertySpecs
		private CcsPropertySpecComparor m_comparor; // to sort the specs by rank
		
		public CcsPropertyCategory CategoryInfo
		{
			get { return m_categoryInfo; }
			set { m_categoryInfo = value; }
		}
		
		public ArrayList Specifications
		{
			get { return m_specs; }
		}

		public CcsCategory(string name)
		{
			// Need to make a category object that represents this one.
			// It always displays the category name, and gives us the
			// contract for VelranexPropertyCategoryEditor to hook onto.
			m_categoryInfo = new CcsPropertyCategory();
			m_categoryInfo.Name = name;
			
			m_specs = new ArrayList();
			m_comparor = new CcsPropertySpecComparor();
		}
		
		public void AddSpec(CcsPropertySpec newSpec)
		{
			m_specs.Add(newSpec);
			m_specs.Sort(m_comparor); // sorted list please
		}
	}
}
