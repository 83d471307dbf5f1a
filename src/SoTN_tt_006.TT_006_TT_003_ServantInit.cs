/*
 * Sets up an entity at 0x80070000+14024 for the mode passed in A0. Modes 1 and 3 first call a
 * routine at a fixed address with (0, 1), and mode 3 returns right after it. Otherwise two
 * halfword tables are copied into one buffer, which LoadImage uploads as a 256x1 row. The entity
 * is then reset, its fields are filled from the mode, flag bits and other memory, and a function
 * pointer read from memory is called. S0, S1 and RA are saved in a 40-byte frame and restored at
 * both exits.
 */
namespace Recompiled {
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
    using ZalriVel.Runtime.Dispatch;

    public static partial class SoTN_tt_006 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TT_006_TT_003_ServantInit(CpuContext c, IMemory m) {
            // Throws InvalidCastException unless the IMemory passed in is a PSMemory.
            PSMemory mem = (PSMemory)m;
            c.V0 = 32775u << 16; // 0x80070000
            c.V0 = mem.ReadU32(c.V0 - 13372);
            c.SP = c.SP - 40;
            mem.WriteU32(c.SP + 28, c.S1);
            // The mode stays in S1 for the whole call, and every later mode test reads it from
            // there.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 32, c.RA);
            mem.WriteU32(c.SP + 24, c.S0);
            c.At = 32792u << 16; // 0x80180000
            mem.WriteU32(c.At - 31644, c.V0);
            c.V0 = 1;
            // When S1 is 1, V0 stays 1. For any other mode V0 becomes 3.
            if (c.S1 == c.V0) {
                c.A0 = 0;
            }
            else {
                c.A0 = 0;
                c.V0 = 3;
            }

            // Because of the step above, this block runs only for modes 1 and 3. Mode 5, for
            // example, compares 5 with 3 and skips it.
            if (c.S1 == c.V0) {
                c.A1 = 1;
                c.RA = 2149008100;
                Dispatcher.Call(c, m, 2149022416);
                c.V0 = 3;
                // Mode 3 ends here, after the call, and restores the saved frame.
                if (c.S1 == c.V0) {
                    c.RA = mem.ReadU32(c.SP + 32);
                    c.S1 = mem.ReadU32(c.SP + 28);
                    c.S0 = mem.ReadU32(c.SP + 24);
                    c.SP = c.SP + 40;
                    return;
                }
            }

            // Copies 256 halfwords (512 bytes) from 0x80170000+5944 to 0x80070000-3124, polling
            // interrupts on every pass.
            c.V1 = 32775u << 16; // 0x80070000
            c.V1 = c.V1 - 3124;
            c.A1 = 32791u << 16; // 0x80170000
            c.A1 = c.A1 + 5944;
            c.A0 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A1);
                c.A1 = c.A1 + 2;
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = c.A0 < 256 ? 1U : 0U;
                if (c.V0 == 0) {
                    break;
                }

                c.V1 = c.V1 + 2;
            }

            // This destination starts 96 bytes past the first one, so these 80 halfwords replace
            // entries 48 through 127 of the first table before the upload.
            c.V1 = 32775u << 16; // 0x80070000
            c.V1 = c.V1 - 3028;
            c.A1 = 32791u << 16; // 0x80170000
            c.A1 = c.A1 + 6604;
            c.A0 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A1);
                c.A1 = c.A1 + 2;
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = c.A0 < 80 ? 1U : 0U;
                if (c.V0 == 0) {
                    break;
                }

                c.V1 = c.V1 + 2;
            }

            c.V1 = c.V1 + 2;
            // Builds a RECT at SP+16 (x 0, y 244, w 256, h 1), so the full 256-entry buffer in A1
            // is sent as one row.
            c.A0 = c.SP + 16;
            c.A1 = 32775u << 16; // 0x80070000
            c.A1 = c.A1 - 3124;
            c.V0 = 256;
            mem.WriteU16(c.SP + 20, (ushort)c.V0);
            c.V0 = 1;
            mem.WriteU16(c.SP + 22, (ushort)c.V0);
            c.V0 = 244;
            mem.WriteU16(c.SP + 16, (ushort)0);
            mem.WriteU16(c.SP + 18, (ushort)c.V0);
            c.RA = 2149008252;
            SoTN_main.LoadImage(c, m);
            c.S0 = 32775u << 16; // 0x80070000
            c.S0 = c.S0 + 14024;
            c.A0 = c.S0;
            c.V0 = 32772u << 16; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14456);
            c.V1 = 32791u << 16; // 0x80170000
            c.V1 = c.V1 + 64;
            // Stores the pointer 0x80170000+64 at offset 80 of the structure whose address is read
            // from 0x80040000-14456.
            mem.WriteU32(c.V0 + 80, c.V1);
            c.RA = 2149008288;
            // The entity fields below are written only after DestroyEntity_tt_006 has run on S0.
            DestroyEntity_tt_006(c, m);
            // Each 0x80070000-based address here is a field of S0: +14114 is S0+90, +14046 is
            // S0+22, +14108 is S0+84 and +14072 is S0+48.
            c.V0 = 108;
            c.At = 32775u << 16; // 0x80070000
            mem.WriteU16(c.At + 14114, (ushort)c.V0);
            c.V0 = 320;
            c.At = 32775u << 16; // 0x80070000
            mem.WriteU16(c.At + 14046, (ushort)c.V0);
            c.V0 = 4294934548;
            c.At = 32775u << 16; // 0x80070000
            mem.WriteU16(c.At + 14108, (ushort)c.V0);
            c.V0 = 32775u << 16; // 0x80070000
            c.V0 = mem.ReadU16(c.V0 + 13308);
            c.V1 = 32775u << 16; // 0x80070000
            c.V1 = mem.ReadU16(c.V1 + 13292);
            c.At = 32775u << 16; // 0x80070000
            mem.WriteU16(c.At + 14072, (ushort)0);
            // S0+36 gets the halfword at 0x80070000+13308 minus 2, and S0+20 gets the halfword at
            // 13292.
            c.V0 = c.V0 - 2;
            c.At = 32775u << 16; // 0x80070000
            mem.WriteU16(c.At + 14060, (ushort)c.V0);
            c.V0 = 1;
            c.At = 32775u << 16; // 0x80070000
            mem.WriteU16(c.At + 14044, (ushort)c.V1);
            if (c.S1 == c.V0) {
                c.V0 = 32772u << 16; // 0x80040000
                c.V0 = mem.ReadU32(c.V0 - 14584);
                // Tests bits 5 and 6 (mask 96), which selects 209 or 216 for S0+38.
                c.V0 = c.V0 & 96;
                if (c.V0 != 0) {
                    c.V0 = 209;
                }
                else {
                    c.V0 = 216;
                }

                c.At = 32775u << 16; // 0x80070000
                mem.WriteU16(c.At + 14062, (ushort)c.V0);
                c.V0 = 128u << 16; // 0x800000
                mem.WriteU32(c.S0, c.V0);
                // The value in V0 when the branches end is stored at S0+4.
                c.V0 = 65504u << 16; // 0xffe00000
            }
            else {
                c.V0 = 32772u << 16; // 0x80040000
                c.V0 = mem.ReadU16(c.V0 - 14584);
                c.V1 = 209;
                c.At = 32775u << 16; // 0x80070000
                mem.WriteU16(c.At + 14062, (ushort)c.V1);
                c.V0 = c.V0 & 32;
                if (c.V0 != 0) {
                    c.RA = 2149008480;
                    // This path is taken only when bit 5 of the halfword is set. A nonzero result
                    // gives 0xC00000 and zero gives 0x400000.
                    func_80178124(c, m);
                    if (c.V0 != 0) {
                        c.V0 = 192u << 16; // 0xc00000
                    }
                    else {
                        c.V0 = 64u << 16; // 0x400000
                    }

                    mem.WriteU32(c.S0, c.V0);
                    c.V0 = 160u << 16; // 0xa00000
                }
                else {
                    c.V0 = 32775u << 16; // 0x80070000
                    c.V0 = mem.ReadU16(c.V0 + 13292);
                    c.V1 = 32775u << 16; // 0x80070000
                    c.V1 = mem.ReadU32(c.V1 + 13272);
                    if (c.V0 != 0) {
                        c.V0 = 24u << 16; // 0x180000
                    }
                    else {
                        // 0xFFE80000 is -0x180000, so the word at 13272 is moved by 0x180000 one
                        // way or the other depending on the halfword at 13292.
                        c.V0 = 65512u << 16; // 0xffe80000
                    }

                    c.V0 = c.V1 + c.V0;
                    mem.WriteU32(c.S0, c.V0);
                    c.V0 = 32775u << 16; // 0x80070000
                    c.V0 = mem.ReadU32(c.V0 + 13276);
                    c.V1 = 65504u << 16; // 0xffe00000
                    // Adding 0xFFE00000 subtracts 0x200000 from the word at 13276.
                    c.V0 = c.V0 + c.V1;
                }
            }

            mem.WriteU32(c.S0 + 4, c.V0);
            c.A0 = c.S0;
            c.A1 = 0;
            c.V0 = 32772u << 16; // 0x80040000
            // The call target is read from memory at run time. Its arguments are S0, 0, 0 and A3,
            // which points 4 bytes past the word saved at the start, and the two words after that
            // slot are zeroed first.
            c.V0 = mem.ReadU32(c.V0 - 14220);
            c.A3 = 32792u << 16; // 0x80180000
            c.A3 = c.A3 - 31640;
            c.At = 32792u << 16; // 0x80180000
            mem.WriteU32(c.At - 31580, 0);
            c.At = 32792u << 16; // 0x80180000
            mem.WriteU32(c.At - 31576, 0);
            c.A2 = 0;
            c.RA = 2149008616;
            Dispatcher.Call(c, m, c.V0);
            c.RA = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
        }



    }

}
