/*
 * Picks one of five pointer-table entries from a stored index plus the hidden line count, moves A0
 * from that entry's byte at 0x19 to its byte at 0xD unless the global halfword at 0x2E is set,
 * lowers every other entry's halfword at 0xA, and then increments a shared counter.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled.Translation
{
    public static partial class ScriptFunctions_cen
    {
        static void ScaleCutsceneAvatar_cen_Body( CpuContext c, IMemory m ) 
        {
	        ScriptMemory s = new ScriptMemory(m, "cen", 0x8019D378, true);
	c.V0    = 0x801A0000;
	c.V0    = (uint)(short)s.ReadU16(c.V0 - 0x2C7A);
	c.A3    = c.V0 + (uint)(s.LineCount - DialogueGlyphs.VisibleLines(s));
	c.V0    = (int)c.A3 < 5 ? 1u : 0u;
	// Repeated subtraction brings a non-negative sum into 0..4 (for example 12 becomes 7, then 2).
	// A negative sum is left unchanged.
	if( c.V0 == 0 ) {
	c.A3    = c.A3 - 5;
	while( true ) {
    ZalriVel.Runtime.Interrupts.Poll( c, m );
	c.V0    = (int)c.A3 < 5 ? 1u : 0u;
	if( c.V0 != 0 ) break;
	c.A3    = c.A3 - 5;
	}
	c.A3    = c.A3 - 5;
	c.A3    = c.A3 + 5;
	}
	c.V0    = 0x80070000;
	c.V0    = s.ReadU32(c.V0 - 0x3C48);
	c.V0    = s.ReadU16(c.V0 + 0x2E);
	if( c.V0 != 0 ) {
	c.V1    = 0;
	} else {
	c.V1    = 0;
	c.V0    = c.A3 << 2;
	c.At    = 0x801A0000;
	c.At    = c.At + c.V0;
	c.A1    = s.ReadU32(c.At - 0x2C70);
	c.V0    = s.ReadU8(c.A1 + 0x19);
	c.V0    = c.V0 - c.A0;
	s.WriteU8(c.A1 + 0x19, (byte)c.V0);
	c.V0    = s.ReadU8(c.A1 + 0xD);
	c.V1    = s.ReadU8(c.A1 + 0x19);
	c.V0    = c.A0 + c.V0;
	// When the byte at 0x19 reaches zero, the global halfword at 0x2E is incremented, so later
	// calls skip the transfer, and the entry's 0x32 field becomes 8.
	if( c.V1 != 0 ) {
	s.WriteU8(c.A1 + 0xD, (byte)c.V0);
	} else {
	s.WriteU8(c.A1 + 0xD, (byte)c.V0);
	c.V0    = 0x80070000;
	c.V0    = s.ReadU32(c.V0 - 0x3C48);
	c.V1    = s.ReadU16(c.V0 + 0x2E);
	c.V1    = c.V1 + 1;
	s.WriteU16(c.V0 + 0x2E,  (ushort)c.V1);
	c.V0    = 0x8;
	s.WriteU16(c.A1 + 0x32,  (ushort)c.V0);
	}
	c.V1    = 0;
	}
	c.A0    = c.A0 & 0xFF;
	c.A2    = 0x801A0000;
	c.A2    = c.A2 - 0x2C70;
	while( true ) {
    ZalriVel.Runtime.Interrupts.Poll( c, m );
	// All five slots are visited except the selected index A3.
	if( c.V1 != c.A3 ) {
	c.A1    = s.ReadU32(c.A2 + 0x0);
	c.V0    = s.ReadU16(c.A1 + 0xA);
	c.V0    = c.V0 - c.A0;
	s.WriteU16(c.A1 + 0xA, (ushort)c.V0);
	}
	c.V1    = c.V1 + 1;
	c.V0    = (int)c.V1 < 5 ? 1u : 0u;
	if( c.V0 == 0 ) break;
	c.A2    = c.A2 + 0x4;
	}
	c.A2    = c.A2 + 0x4;
	c.V1    = 0x801A0000;
	c.V1    = c.V1 - 0x2C78;
	c.V0    = s.ReadU16(c.V1 + 0x0);
	c.V0    = c.V0 + 1;
	s.WriteU16(c.V1 + 0x0,  (ushort)c.V0);
        }


        /// <summary>
        /// Returns true without running the body when the "cen" script is disabled; otherwise runs
        /// CEN_EntityCutscene_Body and returns false.
        /// </summary>
        public static bool CEN_EntityCutscene( CpuContext c , IMemory m )
        {
            if( !ScriptMemory.Enabled( "cen", m, true ) ) {
                return true;
            }

            CEN_EntityCutscene_Body(c, m);
            return false;
        }
    }
}
