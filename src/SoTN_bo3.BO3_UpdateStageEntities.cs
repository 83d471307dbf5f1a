/*
 * Walks a fixed array of 188-byte records, and for each record whose word at offset 40 is nonzero,
 * it may step a counter held in the low nibble of offset 52 and pick a 16-bit value from a table
 * into offset 22. It then calls that word as an update routine, passing the record's address, and
 * clears two of the record's fields. BO3_HitDetection runs a widescreen hook first, and the hook
 * decides whether the implementation runs.
 */
namespace Recompiled
{
    public static partial class SoTN_bo3
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO3_UpdateStageEntities(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // The prologue reserves 32 bytes and saves RA and S0 to S2. They are restored from the
            // same slots before returning, so the update routines dispatched below may overwrite
            // them.
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = 2147942400u; // S1 = 80070000
            c.S1 = c.S1 + 25304u;
            c.V0 = 2148007936u; // V0 = 80080000
            c.V0 = c.V0 - 4136u;
            // If the first record already lies at or past the end bound, the loop body never runs.
            c.V0 = unchecked((uint)(int)((uint)c.S1 < (uint)c.V0 ? 1 : 0));
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 24, c.S2);
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 16, c.S0);
            } else {
                mem.WriteU32(c.SP + 16, c.S0);
                c.S2 = 2149056512u; // S2 = 80180000
                c.S2 = c.S2 + 4344u;
                // S0 trails S1 by 72 bytes, so S0-32 is record offset 40, S0-20 is offset 52,
                // S0-50 is offset 22 and S0+34 is offset 106.
                c.S0 = c.S1 + 72u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.S0 - 32);
                    // A zero pointer skips the slot entirely, and its fields at offsets 68 and 72
                    // are left uncleared.
                    if (c.V0 != 0) {
                        bool skip = false;
                        c.V0 = mem.ReadU16(c.S0 - 28);
                        // When the halfword at offset 44 is zero, the counter logic is bypassed
                        // and the record is dispatched unconditionally.
                        if (c.V0 == 0) {
                            c.V0 = 65536u; // V0 = 10000
                        } else {
                            c.V0 = 65536u; // V0 = 10000
                            c.V1 = mem.ReadU32(c.S0 - 20);
                            c.V0 = c.V1 & c.V0;
                            // With offset 44 nonzero, bit 16 of the offset 52 word must be set, or
                            // the record is neither stepped nor dispatched on this pass.
                            if (c.V0 == 0) {
                                skip = true;
                            }
                            c.V0 = c.V1 & 15u;
                            if (!skip && c.V0 != 0) {
                                // The table index is the byte at offset 73 doubled, plus bit 0 of
                                // offset 52, then scaled by 2 for halfword entries. For example,
                                // byte 3 and bit 1 give (3*2+1)*2 = 14, the eighth entry.
                                c.V0 = mem.ReadU8(c.S0 + 1);
                                c.V1 = mem.ReadU16(c.S0 - 20);
                                c.V0 = c.V0 << 1;
                                c.V1 = c.V1 & 1u;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.S2;
                                c.V1 = mem.ReadU32(c.S0 - 20);
                                c.V0 = mem.ReadU16(c.V0 + 0);
                                // The whole word is decremented, but this path runs only while the
                                // low nibble is nonzero, so the subtraction never borrows into the
                                // higher bits.
                                c.V1 = c.V1 - 1u;
                                mem.WriteU32(c.S0 - 20, c.V1);
                                c.V1 = c.V1 & 15u;
                                // When the nibble reaches zero, for example 0x10001 becoming
                                // 0x10000, the table value is replaced by the halfword saved at
                                // offset 106. That field is then zeroed, so the replacement
                                // happens once.
                                if (c.V1 != 0) {
                                    mem.WriteU16(c.S0 - 50, (ushort)(c.V0));
                                } else {
                                    mem.WriteU16(c.S0 - 50, (ushort)(c.V0));
                                    c.V0 = mem.ReadU16(c.S0 + 34);
                                    mem.WriteU16(c.S0 + 34, 0);
                                    mem.WriteU16(c.S0 - 50, (ushort)(c.V0));
                                }
                            }
                        }
                        if (!skip) {
                            c.V0 = mem.ReadU32(c.S0 - 32);
                            c.At = 2147942400u; // AT = 80070000
                            // The current record's address is stored in a global before the call
                            // and is also passed in A0.
                            mem.WriteU32(c.At - 15432, c.S1);
                            c.A0 = c.S1;
                            c.RA = 2149214972u; // RA = 801A6AFC
                            // The stored pointer is invoked through the dispatcher, with RA set to
                            // the address the routine returns to.
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            // Once the update returns, the halfword at offset 68 and the byte at
                            // offset 72 are cleared.
                            mem.WriteU16(c.S0 - 4, 0);
                            mem.WriteU8(c.S0 + 0, 0);
                        }
                    }
                    c.S1 = c.S1 + 188u;
                    c.V0 = 2148007936u; // V0 = 80080000
                    c.V0 = c.V0 - 4136u;
                    c.V0 = unchecked((uint)(int)((uint)c.S1 < (uint)c.V0 ? 1 : 0));
                    // The loop stops once the next record would reach the end bound.
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 188u;
                }
                c.S0 = c.S0 + 188u;
            }
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO3_HitDetection(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // The WidescreenPatch hook runs first with the same context and memory, and
            // BO3_HitDetection_Impl runs only when the hook returns true.
            if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) {
                return;
            }
            BO3_HitDetection_Impl(c, m);
        }
    }
}
