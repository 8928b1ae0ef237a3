/*
 * Binds an FXBCategory value to two boolean controls, picked by the converter parameter: "all" for
 * allFXB and "valite" for valiteFXB.
 */
using System;

namespace Beldevo.Year_2017_Rep.View.fxbjy.Converter
{
    public class FXBCategoryConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            FXBCategory fxbResult = FXBCategory.valiteFXB;
            if (value != null)
            {
                // A null value counts as valiteFXB; any other value's text must name an
                // FXBCategory member. An unknown parameter gives false.
                fxbResult = (FXBCategory)Enum.Parse(typeof(FXBCategory), value.ToString());
            }
            switch (parameter.ToString())
            {
                case "all":
                    return fxbResult == FXBCategory.allFXB;
                case "valite":
                    return fxbResult == FXBCategory.valiteFXB;
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return FXBCategory.valiteFXB;
            }
            // Only a true value picks a category; false falls back to valiteFXB, so clearing the
            // "all" control yields valiteFXB.
            bool checkVal = System.Convert.ToBoolean(value);
            switch (parameter.ToString())
            {
                case "all":
                    if (checkVal)
                    {
                        return FXBCategory.allFXB;
                    }
                    break;
                case "valite":
                    if (checkVal)
                    {
                        return FXBCategory.valiteFXB;
                    }
                    break;
            }
            return FXBCategory.valiteFXB;
        }
    }
}
