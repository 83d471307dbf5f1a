/*
 * Two per-call routines for entity records in emulated memory; each takes its record's address in
 * A0 and keeps callee-saved registers on the emulated stack. TE1_EntityThornweed runs a step
 * machine keyed by the halfword at +44 and reaches step code through a table of code addresses.
 * Its steps spawn records, either from a searched range or into the record 188 bytes above. It
 * ends either by destroying itself or by refilling +16, +18, +70 and +71 from a table row chosen
 * by its +86 halfword. func_801D9C54 uses the record 188 bytes below as its source: it copies
 * fields from it, refills the same four fields from a row chosen by that source, and destroys
 * itself when the source's +38 halfword is not 85.
 */
namespace Recompiled;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_te1 {

    /// <summary>
    /// Keeps this record in S0 for the whole call; negative offsets reach the source record, so
    /// -168, -186 and -182 are its +20, +2 and +6, and -102 is its +86.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801D9C54(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        c.V0 = a.ReadU16(c.S0 + 44);
        // A zero halfword at +44 selects initialization, which also zeroes +84 and +86 and stores
        // the source address in both +92 and +96.
        if (c.V0 == 0) {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 3224;
            c.RA = 2149424260;
            TE1_InitializeEntity(c, m);
            c.V0 = c.S0 - 188;
            a.WriteU16(c.S0 + 84, (ushort)0);
            a.WriteU16(c.S0 + 86, (ushort)0);
            a.WriteU32(c.S0 + 92, c.V0);
            a.WriteU32(c.S0 + 96, c.V0);
        }
        // These copies run on every call, so +20, +2 and +6 follow the source record.
        c.V0 = a.ReadU16(c.S0 - 168);
        c.V1 = a.ReadU16(c.S0 - 186);
        c.A0 = a.ReadU16(c.S0 - 182);
        a.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 48);
        c.A1 = 2149056512;
        c.A1 = c.A1 + 11728;
        a.WriteU16(c.S0 + 2, (ushort)c.V1);
        c.V1 = c.S0 - 188;
        // Both branches store +6. Offsets below are from 2149056512: a nonzero +48 takes the index
        // byte from 11860, a zero one from 11872, each indexed by the source's signed +86.
        if (c.V0 == 0) {
            a.WriteU16(c.S0 + 6, (ushort)c.A0);
        } else {
            a.WriteU16(c.S0 + 6, (ushort)c.A0);
            c.V0 = (uint)(short)a.ReadU16(c.S0 - 102);
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 11860);
            c.V0 = c.V0 << 2;
            goto L0;
        }
        c.V0 = (uint)(short)a.ReadU16(c.S0 - 102);
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU8(c.At + 11872);
        // Shifting by two makes the byte a 4-byte row offset: a byte of 3 gives 12, so the row
        // starts at 11740.
        c.V0 = c.V0 << 2;
    L0: ;
        c.A1 = c.A1 + c.V0;
        c.V0 = a.ReadU8(c.A1);
        c.A1 = c.A1 + 1;
        // Shifting left then arithmetic right by 24 sign-extends the byte, so 0xFE is stored in
        // +16 as -2; +18 is done the same way, while +70 and +71 take raw bytes.
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16(c.S0 + 16, (ushort)c.V0);
        c.V0 = a.ReadU8(c.A1);
        c.A1 = c.A1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16(c.S0 + 18, (ushort)c.V0);
        c.V0 = a.ReadU8(c.A1);
        a.WriteU8(c.S0 + 70, (byte)c.V0);
        c.V0 = a.ReadU8(c.A1 + 1);
        a.WriteU8(c.S0 + 71, (byte)c.V0);
        // V1 still holds the source address, so this reads the source's +38.
        c.V1 = a.ReadU16(c.V1 + 38);
        c.V0 = 85;
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 2149424464;
            TE1_DestroyEntity(c, m);
        }
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Uses a 32-byte frame; S1 holds this record throughout and S0 holds any newly allocated
    /// record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void TE1_EntityThornweed(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 16, c.S0);
        c.V0 = a.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 256;
        // With bit 256 of the +52 word set and a step below 6, the record calls the routine at
        // 2149336440 with 6 and goes on to its normal step if +48 and the byte at +134 are both
        // nonzero; otherwise it spawns a record and removes itself.
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.S1 + 44);
            c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 48);
                if (c.V0 != 0) {
                    c.V0 = a.ReadU8(c.S1 + 134);
                    if (c.V0 != 0) {
                        c.A0 = 6;
                        c.RA = 2149424584;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336440);
                        goto L0;
                    }
                }
                // A0 and A1 bound the range TE1_AllocEntity searches; a zero result skips the
                // spawn but still takes the exit at L8.
                c.A0 = 2148007936;
                c.A0 = c.A0 - 11512;
                c.A1 = c.A0 + 6016;
                c.RA = 2149424608;
                TE1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 2;
                    goto L8;
                }
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149424632;
                // The new record is built from this one with argument 2, then gets +48 cleared and
                // +6 lowered by 4 at L7.
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = a.ReadU16(c.S0 + 6);
                a.WriteU16(c.S0 + 48, (ushort)0);
                c.V0 = c.V0 - 4;
                goto L7;
            }
        }
    L0: ;
        c.V1 = a.ReadU16(c.S1 + 44);
        // Steps of 7 or more go straight to the refill at L9; steps 0 to 6 index 4-byte code
        // addresses read from 4556 below 2149318656.
        c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L9;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149318656;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At - 4556);
        uint b = c.V0;
        // Each known address maps to its label; any other address goes to Dispatcher.Call and the
        // method returns at once.
        if (b <= 2149424788) {
            if (b == 2149424692) {
                goto L1;
            }
            if (b == 2149424744) {
                goto L2;
            }
            if (b == 2149424788) {
                goto L3;
            }
        } else if (b <= 2149424884) {
            if (b == 2149424824) {
                goto L4;
            }
            if (b == 2149424884) {
                goto L5;
            }
        } else {
            if (b == 2149425060) {
                goto L6;
            }
            if (b == 2149425244) {
                goto L9;
            }
        }
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
    L1: ;
        c.A0 = 2149056512;
        c.A0 = c.A0 + 3128;
        c.RA = 2149424708;
        TE1_InitializeEntity(c, m);
        c.V0 = a.ReadU16(c.S1 + 48);
        // +86 becomes 9 when +48 is nonzero and 1 otherwise, which picks the row used at L9.
        if (c.V0 == 0) {
            c.V0 = 9;
        } else {
            c.V0 = 9;
            a.WriteU16(c.S1 + 86, (ushort)c.V0);
            goto L9;
        }
        c.V0 = 1;
        a.WriteU16(c.S1 + 86, (ushort)c.V0);
        goto L9;
    L2: ;
        c.A0 = 2149056512;
        c.A0 = c.A0 + 12216;
        c.RA = 2149424760;
        TE1_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            goto L9;
        }
        c.A0 = 2;
        c.RA = 2149424780;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336440);
        goto L9;
    L3: ;
        c.RA = 2149424796;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333476);
        // The result is compared as signed, so negative values also count as below 80.
        c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
        if (c.V0 == 0) {
            goto L9;
        }
        c.A0 = 3;
        c.RA = 2149424816;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336440);
        goto L9;
    L4: ;
        // The animation address comes from a word table at 12308 indexed by +48 times four; a zero
        // return sets +128 to 64 and calls the routine with 4.
        c.V0 = a.ReadU16(c.S1 + 48);
        c.V0 = c.V0 << 2;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.A0 = a.ReadU32(c.At + 12308);
        c.A1 = c.S1;
        c.RA = 2149424856;
        TE1_AnimateEntity(c, m);
        if (c.V0 != 0) {
            c.V0 = 64;
            goto L9;
        }
        c.V0 = 64;
        a.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.A0 = 4;
        c.RA = 2149424876;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336440);
        goto L9;
    L5: ;
        // In sub-step 0 with +48 nonzero, +128 counts down from 64: the 64th decrement reaches
        // zero, advances +46 and builds type 93 into the record at +188. With +48 zero, sub-step 0
        // advances at once.
        c.V0 = a.ReadU16(c.S1 + 46);
        if (c.V0 == 0) {
            c.V0 = a.ReadU16(c.S1 + 48);
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 128);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S1 + 128, (ushort)c.V0);
                // Shifting left 16 tests only the stored halfword.
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    c.A0 = 93;
                } else {
                    c.A0 = 93;
                    c.A1 = c.S1;
                    c.V0 = a.ReadU16(c.S1 + 46);
                    c.A2 = c.S1 + 188;
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S1 + 46, (ushort)c.V0);
                    c.RA = 2149424968;
                    TE1_CreateEntityFromEntity(c, m);
                    c.RA = 2149424976;
                    TE1_GetSideToPlayer(c, m);
                    // +208 is the +20 field of the record at +188.
                    c.V0 = c.V0 & 1;
                    a.WriteU16(c.S1 + 208, (ushort)c.V0);
                    c.V0 = 158;
                    a.WriteU16(c.S1 + 58, (ushort)c.V0);
                    c.V0 = 1;
                    a.WriteU8(c.S1 + 134, (byte)c.V0);
                }
            } else {
                c.V0 = a.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
        }
        c.V0 = a.ReadU16(c.S1 + 48);
        c.V0 = c.V0 << 2;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.A0 = a.ReadU32(c.At + 12316);
        c.A1 = c.S1;
        c.RA = 2149425052;
        TE1_AnimateEntity(c, m);
        goto L9;
    L6: ;
        // Entering sets the byte countdown at +108 to 128 and sets bit 256 of the +240 word, which
        // is the +52 word of the record at +188, the flag tested at the top.
        c.V0 = a.ReadU16(c.S1 + 46);
        if (c.V0 != 0) {
            c.V0 = 128;
        } else {
            c.V0 = 128;
            c.A0 = a.ReadU16(c.S1 + 46);
            a.WriteU8(c.S1 + 108, (byte)c.V0);
            c.V0 = a.ReadU32(c.S1 + 240);
            c.V1 = a.ReadU8(c.S1 + 25);
            a.WriteU16(c.S1 + 60, (ushort)0);
            c.A0 = c.A0 + 1;
            c.V0 = c.V0 | 256;
            c.V1 = c.V1 | 8;
            a.WriteU32(c.S1 + 240, c.V0);
            a.WriteU8(c.S1 + 25, (byte)c.V1);
            a.WriteU16(c.S1 + 46, (ushort)c.A0);
        }
        // The countdown wraps at 8 bits; from 128, the 128th call reaches zero and spawns a type 2
        // record with +48 of 2 and +6 lowered by 12.
        c.V0 = a.ReadU8(c.S1 + 108);
        c.V0 = c.V0 - 1;
        a.WriteU8(c.S1 + 108, (byte)c.V0);
        c.V0 = c.V0 & 255;
        if (c.V0 != 0) {
            goto L9;
        }
        c.A0 = 2148007936;
        c.A0 = c.A0 - 11512;
        c.A1 = c.A0 + 6016;
        c.RA = 2149425164;
        TE1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 2;
            goto L8;
        }
        c.A0 = 2;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149425188;
        TE1_CreateEntityFromEntity(c, m);
        c.V0 = a.ReadU16(c.S0 + 6);
        c.V1 = 2;
        a.WriteU16(c.S0 + 48, (ushort)c.V1);
        c.V0 = c.V0 - 12;
    L7: ;
        a.WriteU16(c.S0 + 6, (ushort)c.V0);
    L8: ;
        // Calls the code address stored in memory with 1670, then destroys this record and skips
        // the refill.
        c.V0 = 2147745792;
        c.V0 = a.ReadU32(c.V0 - 14632);
        c.A0 = 1670;
        c.RA = 2149425228;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = c.S1;
        c.RA = 2149425236;
        TE1_DestroyEntity(c, m);
        goto L10;
    L9: ;
        // Same refill as in func_801D9C54 but with this record's own +86: a +86 of 9 reads the
        // byte at 12377, and that byte times four is the row offset from 12324.
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 86);
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU8(c.At + 12368);
        c.V1 = 2149056512;
        c.V1 = c.V1 + 12324;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = a.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16(c.S1 + 16, (ushort)c.V0);
        c.V0 = a.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16(c.S1 + 18, (ushort)c.V0);
        c.V0 = a.ReadU8(c.V1);
        a.WriteU8(c.S1 + 70, (byte)c.V0);
        c.V0 = a.ReadU8(c.V1 + 1);
        a.WriteU8(c.S1 + 71, (byte)c.V0);
    L10: ;
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
