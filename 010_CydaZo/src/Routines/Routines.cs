using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace CydaZo.Routines
{
    public class Routines
    {
    }
}
