global using System;
global using static ZalriVel.Runtime.Mips;
