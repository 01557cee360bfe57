using System;
using System.Collections;

namespace SeltaRia
{
	// A category has a category, and a collection of property specs
	// that are to go under it.
	public class VelranexCategory
	{
		private VelranexPropertyCategory m_categoryInfo;
		private ArrayList m_specs; // This holds child PropertySpecs
		private VelranexPropertySpecComparor m_comparor; // to sort the specs by rank
		
		public VelranexPropertyCategory CategoryInfo
		{
			get { return m_categoryInfo; }
			set { m_categoryInfo = value; }
		}
		
		public ArrayList Specifications
		{
			get { return m_specs; }
		}

		public VelranexCategory(string name)
		{
			// Need to make a category object that represents this one.
			// It always displays the category name, and gives us the
			// contract for VelranexPropertyCategoryEditor to hook onto.
			m_categoryInfo = new VelranexPropertyCategory();
			m_categoryInfo.Name = name;
			
			m_specs = new ArrayList();
			m_comparor = new VelranexPropertySpecComparor();
		}
		
		public void AddSpec(VelranexPropertySpec newSpec)
		{
			m_specs.Add(newSpec);
			m_specs.Sort(m_comparor); // sorted list please
		}
	}
}
