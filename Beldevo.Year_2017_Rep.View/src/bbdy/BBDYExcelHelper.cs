/*
 * Wraps a BbdyViewModel_2015 passed to its constructor and kept in a private field, next to
 * private Export and Print methods.
 */
using Beldevo.Year_2017_Rep.View.bbdy;

namespace Beldevo.Year_2017_Rep.View.bbdy
{
    public class BBDYExcelHelper
    {
        BbdyViewModel_2015 viewModel;
        public BBDYExcelHelper(BbdyViewModel_2015 viewModel)
        {
            this.viewModel = viewModel;
            
        }

        private void Export()
        {
           
        }

        private void Print()
        {
           
        }
    }
}
