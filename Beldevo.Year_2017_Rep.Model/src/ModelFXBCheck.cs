using System;

namespace Beldevo.Year_2017_Rep.Model
{
    public class ModelFXBCheck
    {
    }
}
