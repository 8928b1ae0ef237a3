using System;

namespace Beldevo.Year_2017_Rep.Model._2015
{
    public class ModelfxbgInfo
    {
    }
}
