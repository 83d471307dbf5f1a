/*
 * Advances one entity per call through a step machine: the entity address comes in A0, and the
 * current step is the unsigned halfword at offset 44. For steps 0 to 5, a word from a fixed table
 * is matched against known addresses to choose a branch. The parameter halfword at 48 then selects
 * table entries, flags and animation scripts. Some branches move the entity around the centre
 * stored in a linked 52-byte record, driven by a radius at 128 and a speed at 136; others fill
 * chains of such records obtained through function-pointer calls. Most branches advance the step
 * by writing offset 44 plus one. A second group works on the entity in S3 and keeps phase, scale
 * and level words at a fixed base between calls.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_bo4
    {
        /// <summary>
        /// Arguments are passed in A0 to A2 and results read from V0 for InitializeEntity_bo4,
        /// AnimateEntity_bo4, rcos, rsin and Dispatcher.Call, so the order of register assignments
        /// before each call matters. S0 to S2 and RA are saved on entry and restored at L13.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId17_bo4(CpuContext c, IMemory m)
        {
            // All memory access goes through PSMemory; the cast throws InvalidCastException if m
            // is some other IMemory implementation.
            PSMemory ps = (PSMemory)m;
            // Prologue
            c.SP -= 32;
            ps.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 28, c.RA);
            ps.WriteU32(c.SP + 20, c.S1);
            ps.WriteU32(c.SP + 16, c.S0);
            c.V1 = ps.ReadU16(c.S2 + 44);
            // Unsigned compare: for a step of 6 or more, only the shift below runs and control
            // reaches L13 without writing any field.
            c.V0 = c.V1 < 6u ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // Each step owns one 4-byte slot at the fixed base plus 16692; step 2, for
                // example, reads base + 16692 + 8.
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At  = (uint)(c.At + c.V0);
                c.V0 = ps.ReadU32(c.At + 16692u);
                // The fetched word is compared with the listed addresses, and each match jumps to
                // its label. Any other value is given to Dispatcher.Call as a code address, after
                // which the method returns at once.
                switch (c.V0)
                {
                    case 2149273732u: goto L0;
                    case 2149274052u: goto L4;
                    case 2149274084u: goto L5;
                    case 2149274228u: goto L7;
                    case 2149274352u: goto L8;
                    case 2149274740u: goto L10;
                    case 2149275600u: goto L14;
                    case 2149275624u: goto L15;
                    case 2149275652u: goto L16;
                    case 2149275828u: goto L17;
                    case 2149276084u: goto L18;
                    case 2149276260u: goto L21;
                    case 2149276824u: goto L24;
                    default: break;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                // Set-up step: InitializeEntity_bo4 gets the descriptor at base + 1112 in A0 while
                // the entity stays in S2. This path fills several fields but does not itself
                // change the step at 44.
                L0:;
                c.A0 = 2149056512u;
                c.A0  = (uint)(c.A0 + 1112u);
                // RA is loaded with the return address the called code expects; every call below
                // is prepared the same way.
                c.RA = 2149273748u;
                InitializeEntity_bo4(c, m);
                // Byte 25 gets its low four bits forced on; both arms of the next branch write it
                // back.
                c.V0 = ps.ReadU8(c.S2 + 25u);
                c.V1 = ps.ReadU16(c.S2 + 48u);
                c.V0 = (c.V0 | 15u) & 0xFFFFFFFFu;
                // A parameter low nibble under 2 selects 128 for byte 108, otherwise 32. Parameter
                // 0x0101 (nibble 1) gives 128; parameter 0x0005 gives 32.
                c.V1 = (c.V1 & 15u) & 0xFFFFFFFFu;
                c.V1 = (c.V1 < 2u) ? 1u : 0u;
                if (c.V1 != 0)
                {
                    ps.WriteU8(c.S2 + 25u, (byte)((c.V0) & 0xFF));
                }
                else
                {
                    ps.WriteU8(c.S2 + 25u, (byte)((c.V0) & 0xFF));
                    c.V0 = 32u;
                    goto L1;
                }
                c.V0 = 128u;
                L1:;
                ps.WriteU8(c.S2 + 108u, (byte)((c.V0) & 0xFF));
                // The same nibble, doubled, indexes a halfword table at base + 1472; nibble 3
                // reads base + 1478. The value is copied into both 26 and 28.
                c.V0 = ps.ReadU16(c.S2 + 48u);
                c.V0 = (c.V0 & 15u) & 0xFFFFFFFFu;
                c.V0 = (c.V0 << 1) & 0xFFFFFFFFu;
                c.At = 2149056512u;
                c.At  = (uint)(c.At + c.V0);
                c.V1 = ps.ReadU16(c.At + 1472u);
                c.V0 = ps.ReadU16(c.S2 + 48u);
                // Bit 0 of the parameter sets the angle at 30 to 0xFC00, which is -1024 as a
                // signed halfword; otherwise the angle is 0. The orbit steps subtract a further
                // 1024 from this angle before calling rcos and rsin.
                c.V0 = (c.V0 & 1u) & 0xFFFFFFFFu;
                ps.WriteU16(c.S2 + 26u, (ushort)((c.V1) & 0xFFFF));
                if (c.V0 == 0)
                {
                    ps.WriteU16(c.S2 + 28u, (ushort)((c.V1) & 0xFFFFu));
                }
                else
                {
                    ps.WriteU16(c.S2 + 28u, (ushort)((c.V1) & 0xFFFFu));
                    c.V0 = 4294966272u;
                    ps.WriteU16(c.S2 + 30u, (ushort)((c.V0) & 0xFFFFu));
                    goto L2;
                }
                ps.WriteU16(c.S2 + 30u, (ushort)(0u));
                L2:;
                // Field 36 becomes (64 - parameter) & 15; for parameter 3 that is 61 & 15 = 13.
                // The value is copied into the record at +38 below.
                c.V0 = ps.ReadU16(c.S2 + 48u);
                c.V1 = 64u;
                c.V1 = (uint)(c.V1 - c.V0);
                c.V0 = ps.ReadU16(c.S2 + 48u);
                c.V1 = (c.V1 & 15u) & 0xFFFFFFFFu;
                // Bit 8 (0x100) of the parameter picks 100 for field 86, otherwise 98. The same
                // bit later chooses the animation script and the sign of each speed change.
                c.V0 = (c.V0 & 256u) & 0xFFFFFFFFu;
                if (c.V0 == 0)
                {
                    ps.WriteU16(c.S2 + 36u, (ushort)((c.V1) & 0xFFFFu));
                }
                else
                {
                    ps.WriteU16(c.S2 + 36u, (ushort)((c.V1) & 0xFFFFu));
                    c.V0 = 100u;
                    goto L3;
                }
                c.V0 = 98u;
                L3:;
                ps.WriteU16(c.S2 + 86u, (ushort)((c.V0) & 0xFFFFu));
                c.A0 = 1u;
                // Calls the function pointer stored at 2147745792 - 14408 with A0 = 1 and A1 = 1.
                // The low 16 bits of V0 are sign-extended and used as a record index, with -1
                // meaning no record.
                c.V0 = ps.ReadU32((uint)(2147745792u - 14408u));
                c.A1 = 1u;
                c.RA = 2149273932u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // A return of 0x0000FFFF becomes -1 here, while 0x00000003 stays 3.
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                // With no record, the step goes to L12, which passes the entity to the routine at
                // 2149293524 and then exits.
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto L12;
                }
                // Shift-and-add computes index * 52: 2a + a = 3a, shifted gives 12a, plus a gives
                // 13a, shifted gives 52a. Index 3 therefore lands 156 bytes past the record base
                // 2148007936 + 28652.
                c.V0 = c.A0 << 1;
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1  = (uint)(c.V1 + 28652u);
                c.A1  = (uint)(c.V0 + c.V1);
                c.V0 = ps.ReadU32(c.S2 + 52u);
                // The index is kept at 100 and the record address at 124. The orbit steps read the
                // record back on each call as the centre of motion.
                ps.WriteU32(c.S2 + 100u, c.A0);
                c.A0 = ps.ReadU16(c.S2 + 2u);
                c.V1 = 8388608u;
                ps.WriteU32(c.S2 + 124u, c.A1);
                // Sets bit 23 (0x800000) in the flag word at 52 and keeps its other bits.
                c.V0 = (c.V0 | c.V1) & 0xFFFFFFFFu;
                ps.WriteU32(c.S2 + 52u, c.V0);
                // The record's +8 and +10 take the entity's current halfwords 2 and 6, its +50
                // takes 10, and its +38 takes the value computed for field 36.
                ps.WriteU16(c.A1 + 8u, (ushort)((c.A0) & 0xFFFFu));
                c.V0 = ps.ReadU16(c.S2 + 6u);
                ps.WriteU16(c.A1 + 10u, (ushort)((c.V0) & 0xFFFFu));
                c.V1 = ps.ReadU16(c.S2 + 36u);
                c.V0 = 10u;
                ps.WriteU16(c.A1 + 50u, (ushort)((c.V0) & 0xFFFFu));
                ps.WriteU16(c.A1 + 38u, (ushort)((c.V1) & 0xFFFFu));
                // Clears byte 132, which the next step waits on, and the radius at 128, whose
                // upper halfword the orbit steps use, so motion starts at the centre.
                ps.WriteU8(c.S2 + 132u, (byte)((0u) & 0xFF));
                ps.WriteU32(c.S2 + 128u, (uint)(0u));
                goto L13;
                // Waiting step: field 22 is set to 32847 on every call. Only when byte 132 is
                // non-zero does it also load the countdown at 156 with 64 and advance through L6.
                L4:;
                c.V1 = ps.ReadU8(c.S2 + 132u);
                c.V0 = 32847u;
                if (c.V1 == 0)
                {
                    ps.WriteU16(c.S2 + 22u, (ushort)((c.V0) & 0xFFFFu));
                    goto L13;
                }
                ps.WriteU16(c.S2 + 22u, (ushort)((c.V0) & 0xFFFFu));
                c.V0 = ps.ReadU16(c.S2 + 44u);
                c.V1 = 64u;
                ps.WriteU16(c.S2 + 156u, (ushort)((c.V1) & 0xFFFFu));
                goto L6;
                // If the parameter's low byte is not 1, the step advances immediately. With low
                // byte 1, the entity animates once per call until the countdown at 156 reaches
                // zero (64 calls after the waiting step), then advances.
                L5:;
                c.A0 = ps.ReadU16(c.S2 + 48u);
                c.V0 = 1u;
                c.V1 = c.A0 & 255u;
                if (c.V1 != c.V0)
                {
                    c.V0 = (c.A0 & 256u) & 0xFFFFFFFFu;
                }
                else
                {
                    c.V0 = (c.A0 & 256u) & 0xFFFFFFFFu;
                    // Bit 8 of the parameter switches the script from base + 1484 to base + 1492.
                    // AnimateEntity_bo4 takes the script in A0 and the entity in A1.
                    c.A0 = 2149056512u;
                    c.A0  = (uint)(c.A0 + 1484u);
                    if (c.V0 != 0)
                    {
                        c.A0 = 2149056512u;
                        c.A0  = (uint)(c.A0 + 1492u);
                    }
                    c.A1 = c.S2;
                    c.RA = 2149274136u;
                    AnimateEntity_bo4(c, m);
                    // The callback at 2147745792 - 14372 runs with 1544 only when the low four
                    // bits of the word at 2147745792 - 13928 are zero, for example at values 0, 16
                    // and 32.
                    c.V0 = ps.ReadU32((uint)(2147745792u - 13928u));
                    c.V0 = (c.V0 & 15u) & 0xFFFFFFFFu;
                    if (c.V0 == 0)
                    {
                        c.V0 = ps.ReadU32((uint)(2147745792u - 14372u));
                        c.A0 = 1544u;
                        c.RA = 2149274180u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    }
                    // Decrements the countdown and tests only its low 16 bits. A countdown that
                    // was already 0 wraps to 0xFFFF and keeps this step running instead of
                    // advancing.
                    c.V0 = ps.ReadU16(c.S2 + 156u);
                    c.V0 = c.V0 - 1u;
                    ps.WriteU16(c.S2 + 156u, (ushort)((c.V0) & 0xFFFFu));
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0) goto L13;
                }
                c.V0 = ps.ReadU16(c.S2 + 44u);
                // L6 is the shared advance: the step value in V0 plus one is stored back as a
                // halfword.
                L6:;
                c.V0 = (uint)(c.V0 + 1u);
                ps.WriteU16(c.S2 + 44u, (ushort)((c.V0) & 0xFFFFu));
                goto L13;
                // Acts only on calls where bit 0 of the word at 2147745792 - 13928 is clear. Field
                // 22 counts up from 32847, and on the tenth counted call it reaches 32857, which
                // exceeds 32856. Then the callback receives 1556, field 22 is reset and the step
                // advances.
                L7:;
                c.V0 = ps.ReadU32((uint)(2147745792u - 13928u));
                c.V0 = (c.V0 & 1u) & 0xFFFFFFFFu;
                if (c.V0 != 0) goto L13;
                c.V0 = ps.ReadU16(c.S2 + 22u);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S2 + 22u, (ushort)((c.V0) & 0xFFFFu));
                c.V1 = ps.ReadU16(c.S2 + 22u);
                c.V0 = 32856u;
                c.V0 = c.V0 < c.V1 ? 1u : 0u;
                if (c.V0 == 0) goto L13;
                c.V0 = ps.ReadU32((uint)(2147745792u - 14372u));
                c.A0 = 1556u;
                c.RA = 2149274308u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU16(c.S2 + 44u);
                c.V1 = 32847u;
                ps.WriteU16(c.S2 + 22u, (ushort)((c.V1) & 0xFFFFu));
                c.V1 = ps.ReadU16(c.S2 + 48u);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S2 + 44u, (ushort)((c.V0) & 0xFFFFu));
                // Only a parameter of exactly 5, with all 16 bits compared, sets byte 320 to 1; V0
                // is 1 on both arms.
                c.V0 = 5u;
                if (c.V1 != c.V0)
                {
                    c.V0 = 1u;
                    goto L13;
                }
                c.V0 = 1u;
                ps.WriteU8(c.S2 + 320u, (byte)((c.V0) & 0xFF));
                goto L13;
                // Orbit step: the integer part of the radius at 128 is taken toward zero, because
                // a negative value first gets 0xFFFF added. For example, -0x18000 becomes -0x8001
                // and shifts to -1, not -2.
                L8:;
                c.S1 = ps.ReadU32(c.S2 + 128u);
                if ((int)c.S1 >= 0)
                {
                    c.V0 = 65535u;
                }
                else
                {
                    c.V0 = 65535u;
                    c.S1 = (uint)(c.S1 + c.V0);
                }
                // The angle at 30 is sign-extended and lowered by 1024 before rcos. The product
                // with the radius is shifted right by 12, and only the low 32 bits (LO) are used.
                c.A0 = (uint)(short)ps.ReadU16(c.S2 + 30u);
                c.S1 = (uint)((int)c.S1 >> 16);
                c.A0 = (uint)(c.A0 - 1024u);
                c.RA = 2149274388u;
                SoTN_main.rcos(c, m);
                // HI is filled to mirror the 64-bit product, but only LO is read afterwards.
                long l0 = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)l0;
                c.HI = (uint)(l0 >> 32);
                c.A0 = (uint)(short)ps.ReadU16(c.S2 + 30u);
                c.A0 = (uint)(c.A0 - 1024u);
                c.S0 = c.LO;
                c.S0 = (uint)((int)c.S0 >> 12);
                c.RA = 2149274416u;
                SoTN_main.rsin(c, m);
                long l1 = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)l1;
                c.HI = (uint)(l1 >> 32);
                // Entity halfwords 2 and 6 become the record's stored centre (+8, +10) plus the
                // cosine and sine terms. With radius 3 and an rcos result of 2048, x is centre +
                // (2048 * 3) >> 12 = centre + 1.
                c.A1 = ps.ReadU32(c.S2 + 124u);
                c.V1 = ps.ReadU16(c.S2 + 48u);
                c.V0 = ps.ReadU16(c.A1 + 8u);
                c.V1 = c.V1 & 256u;
                c.S0 = (uint)(c.S0 + c.V0);
                ps.WriteU16(c.S2 + 2u, (ushort)((c.S0) & 0xFFFFu));
                c.A0 = ps.ReadU16(c.A1 + 10u);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V0 = (uint)(c.V0 + c.A0);
                c.A0 = 2149056512u;
                c.A0  = (uint)(c.A0 + 1484u);
                if (c.V1 == 0)
                {
                    ps.WriteU16(c.S2 + 6u, (ushort)((c.V0) & 0xFFFFu));
                }
                else
                {
                    ps.WriteU16(c.S2 + 6u, (ushort)((c.V0) & 0xFFFFu));
                    c.A0 = 2149056512u;
                    c.A0  = (uint)(c.A0 + 1492u);
                }
                c.A1 = c.S2;
                c.RA = 2149274492u;
                AnimateEntity_bo4(c, m);
                // Same once-per-16 callback with 1544 as in the countdown step.
                c.V0 = ps.ReadU32((uint)(2147745792u - 13928u));
                c.V0 = (c.V0 & 15u) & 0xFFFFFFFFu;
                if (c.V0 == 0)
                {
                    c.V0 = ps.ReadU32((uint)(2147745792u - 14372u));
                    c.A0 = 1544u;
                    c.RA = 2149274536u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
                // The speed at 136 changes by a signed table entry at base + 1448 chosen by the
                // low nibble: bit 8 set subtracts it, clear adds it. The radius at 128 then grows
                // by the new speed.
                c.V1 = ps.ReadU16(c.S2 + 48u);
                c.V0 = (c.V1 & 256u) & 0xFFFFFFFFu;
                if (c.V0 == 0)
                {
                    c.V0 = (c.V1 & 15u) & 0xFFFFFFFFu;
                }
                else
                {
                    c.V0 = (c.V1 & 15u) & 0xFFFFFFFFu;
                    c.V0 = (c.V0 << 1) & 0xFFFFFFFFu;
                    c.At = 2149056512u;
                    c.At  = (uint)(c.At + c.V0);
                    c.V1 = (uint)(short)ps.ReadU16(c.At + 1448u);
                    c.V0 = ps.ReadU32(c.S2 + 136u);
                    c.V0 = (uint)(c.V0 - c.V1);
                    goto L9;
                }
                c.V0 = (c.V0 << 1) & 0xFFFFFFFFu;
                c.At = 2149056512u;
                c.At  = (uint)(c.At + c.V0);
                c.V0 = (uint)(short)ps.ReadU16(c.At + 1448u);
                c.V1 = ps.ReadU32(c.S2 + 136u);
                c.V0 = (uint)(c.V0 + c.V1);
                L9:;
                ps.WriteU32(c.S2 + 136u, c.V0);
                c.V0 = ps.ReadU32(c.S2 + 128u);
                c.V1 = ps.ReadU32(c.S2 + 136u);
                c.V0 = (uint)(c.V0 + c.V1);
                ps.WriteU32(c.S2 + 128u, c.V0);
                // The negation only feeds the test; the stored radius keeps its sign. Above 786432
                // (12 in the upper halfword), byte 508 is set, the step advances, and for
                // parameter 5 byte 320 is set as well.
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0u - c.V0;
                }
                c.V1 = 786432u;
                c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                if (c.V1 == 0)
                {
                    c.A0 = 1u;
                }
                else
                {
                    c.A0 = 1u;
                    c.V0 = ps.ReadU16(c.S2 + 44u);
                    c.V1 = ps.ReadU16(c.S2 + 48u);
                    ps.WriteU8(c.S2 + 508u, (byte)((c.A0) & 0xFF));
                    c.V0 = (uint)(c.V0 + 1u);
                    ps.WriteU16(c.S2 + 44u, (ushort)((c.V0) & 0xFFFFu));
                    c.V0 = 5u;
                    if (c.V1 == c.V0)
                    {
                        ps.WriteU8(c.S2 + 320u, (byte)((c.A0) & 0xFF));
                    }
                }
                // Byte 484 rises by one per call while it is under 128, so it stops at 128.
                c.V0 = ps.ReadU8(c.S2 + 484u);
                c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                if (c.V0 == 0) goto L13;
                c.V0 = ps.ReadU8(c.S2 + 484u);
                c.V0 = c.V0 + 1u;
                ps.WriteU8(c.S2 + 484u, (byte)((c.V0) & 0xFF));
                goto L13;
                // Second orbit step: byte 484 rises by two while under 128, so it stops at 128 or
                // 129 depending on whether it started even or odd.
                L10:;
                c.V0 = ps.ReadU8(c.S2 + 484u);
                c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = ps.ReadU8(c.S2 + 484u);
                    c.V0 = c.V0 + 2u;
                    ps.WriteU8(c.S2 + 484u, (byte)((c.V0) & 0xFF));
                }
                // Same toward-zero integer radius as the first orbit step, reused for both the
                // cosine and sine terms.
                c.S1 = ps.ReadU32(c.S2 + 128u);
                if ((int)c.S1 >= 0)
                {
                    c.V0 = 65535u;
                }
                else
                {
                    c.V0 = 65535u;
                    c.S1 = (uint)(c.S1 + c.V0);
                }
                c.A0 = (uint)(short)ps.ReadU16(c.S2 + 30u);
                c.S1 = (uint)((int)c.S1 >> 16);
                c.A0 = (uint)(c.A0 - 1024u);
                c.RA = 2149274812u;
                SoTN_main.rcos(c, m);
                long l2 = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)l2;
                c.HI = (uint)(l2 >> 32);
                c.A0 = (uint)(short)ps.ReadU16(c.S2 + 30u);
                c.A0 = (uint)(c.A0 - 1024u);
                c.S0 = c.LO;
                c.S0 = (uint)((int)c.S0 >> 12);
                c.RA = 2149274840u;
                SoTN_main.rsin(c, m);
                long l3 = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)l3;
                c.HI = (uint)(l3 >> 32);
                c.A1 = ps.ReadU32(c.S2 + 124u);
                c.V1 = ps.ReadU16(c.S2 + 48u);
                c.V0 = ps.ReadU16(c.A1 + 8u);
                c.V1 = c.V1 & 256u;
                c.S0 = (uint)(c.S0 + c.V0);
                ps.WriteU16(c.S2 + 2u, (ushort)((c.S0) & 0xFFFFu));
                c.A0 = ps.ReadU16(c.A1 + 10u);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V0 = (uint)(c.V0 + c.A0);
                // This step animates with the scripts at base + 1500 and base + 1508 instead.
                c.A0 = 2149056512u;
                c.A0  = (uint)(c.A0 + 1500u);
                if (c.V1 == 0)
                {
                    ps.WriteU16(c.S2 + 6u, (ushort)((c.V0) & 0xFFFFu));
                }
                else
                {
                    ps.WriteU16(c.S2 + 6u, (ushort)((c.V0) & 0xFFFFu));
                    c.A0 = 2149056512u;
                    c.A0  = (uint)(c.A0 + 1508u);
                }
                c.A1 = c.S2;
                c.RA = 2149274916u;
                AnimateEntity_bo4(c, m);
                // The angle at 30 advances by an unsigned table entry at base + 1460 chosen by the
                // low nibble. The 16-bit store wraps, so the angle keeps turning.
                c.V0 = ps.ReadU16(c.S2 + 48u);
                c.V1 = ps.ReadU16(c.S2 + 30u);
                c.V0 = (c.V0 & 15u) & 0xFFFFFFFFu;
                c.V0 = (c.V0 << 1) & 0xFFFFFFFFu;
                c.At = 2149056512u;
                c.At  = (uint)(c.At + c.V0);
                c.V0 = ps.ReadU16(c.At + 1460u);
                c.A0 = ps.ReadU16(c.S2 + 48u);
                c.V1 = (uint)(c.V1 + c.V0);
                c.V0 = (c.A0 & 256u) & 0xFFFFFFFFu;
                if (c.V0 == 0)
                {
                    ps.WriteU16(c.S2 + 30u, (ushort)((c.V1) & 0xFFFFu));
                }
                else
                {
                    ps.WriteU16(c.S2 + 30u, (ushort)((c.V1) & 0xFFFFu));
                    c.V0 = c.A0 & 15u;
                    c.V0 = (c.V0 << 1) & 0xFFFFFFFFu;
                    c.At = 2149056512u;
                    c.At  = (uint)(c.At + c.V0);
                    c.V1 = (uint)(short)ps.ReadU16(c.At + 1448u);
                    c.V0 = ps.ReadU32(c.S2 + 136u);
                    c.V0 = (uint)(c.V0 - c.V1);
                    goto L11;
                }
                c.V0 = c.A0 & 15u;
                c.V0 = (c.V0 << 1) & 0xFFFFFFFFu;
                c.At = 2149056512u;
                c.At  = (uint)(c.At + c.V0);
                c.V0 = (uint)(short)ps.ReadU16(c.At + 1448u);
                c.V1 = ps.ReadU32(c.S2 + 136u);
                c.V0 = (uint)(c.V0 + c.V1);
                L11:;
                ps.WriteU32(c.S2 + 136u, c.V0);
                c.V0 = ps.ReadU32(c.S2 + 128u);
                c.V1 = ps.ReadU32(c.S2 + 136u);
                c.V0 = (uint)(c.V0 + c.V1);
                // Unlike the first orbit step, this test is signed and uses the raw radius. Only a
                // radius above 4194304 (64 in the upper halfword) reaches L12, so a radius growing
                // negative does not end the step here.
                c.V1 = 4194304u;
                c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                if (c.V1 == 0)
                {
                    ps.WriteU32(c.S2 + 128u, c.V0);
                    goto L13;
                }
                ps.WriteU32(c.S2 + 128u, c.V0);
                // L12 passes the entity in A0 to the routine at 2149293524, then falls through to
                // the exit.
                L12:;
                c.A0 = c.S2;
                c.RA = 2149275072u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149293524u);
            }
            // Exit for the S2-based steps: RA, S2, S1 and S0 come back from the 32-byte frame.
            L13:;
            // Epilogue
            c.RA = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
            // Set-up for the S3-based steps: InitializeEntity_bo4 with the descriptor at base +
            // 980; the step at 44 is left as it is.
            L14:;
            c.A0 = 2149056512u;
            c.A0  = (uint)(c.A0 + 980u);
            c.RA = 2149275616u;
            InitializeEntity_bo4(c, m);
            goto L25;
            // Waits on byte 132 of the entity in S3. Once it is set, the byte is cleared and the
            // step advances through L20.
            L15:;
            c.V0 = ps.ReadU8(c.S3 + 132u);
            if (c.V0 == 0) goto L25;
            c.V0 = ps.ReadU16(c.S3 + 44u);
            ps.WriteU8(c.S3 + 132u, (byte)((0u) & 0xFF));
            goto L20;
            L16:;
            // Requests records through the pointer at 2147745792 - 14368 with A0 = 17 and A1 = 48,
            // sign-extending the low 16 bits of the result. A result of -1 sends the entity to the
            // routine at 2149293524 and exits without advancing.
            c.A0 = 17u;
            c.V0 = ps.ReadU32((uint)(2147745792u - 14368u));
            c.A1 = 48u;
            c.RA = 2149275676u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                // Same index * 52 record address as in the set-up step, kept at 124 with the index
                // at 100.
                c.V0 = c.A0 << 1;
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1  = (uint)(c.V1 + 28652u);
                c.S2  = (uint)(c.V0 + c.V1);
                c.V0 = ps.ReadU32(c.S3 + 52u);
                c.V1 = 8388608u;
                ps.WriteU32(c.S3 + 100u, c.A0);
                ps.WriteU32(c.S3 + 124u, c.S2);
                c.V0 = (c.V0 | c.V1) & 0xFFFFFFFFu;
                if (c.S2 == 0)
                {
                    ps.WriteU32(c.S3 + 52u, c.V0);
                }
                else
                {
                    // Walks the chain by following the word at +0 of each record until it reads 0.
                    // Each record gets 8 in bytes 4 to 6, 208 at +38 and 51 at +50. S0 ends on the
                    // last record, whose address is stored at 128.
                    ps.WriteU32(c.S3 + 52u, c.V0);
                    c.V0 = 8u;
                    c.A0 = 208u;
                    c.V1 = 51u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.S0 = c.S2;
                        ps.WriteU8(c.S2 + 6u, (byte)((c.V0) & 0xFF));
                        ps.WriteU8(c.S2 + 5u, (byte)((c.V0) & 0xFF));
                        ps.WriteU8(c.S2 + 4u, (byte)((c.V0) & 0xFF));
                        ps.WriteU16(c.S2 + 38u, (ushort)((c.A0) & 0xFFFFu));
                        ps.WriteU16(c.S2 + 50u, (ushort)((c.V1) & 0xFFFFu));
                        c.S2 = ps.ReadU32(c.S2 + 0u);
                    } while (c.S2 != 0);
                }
                ps.WriteU32(c.S3 + 128u, c.S0);
                goto L19;
            }
            c.A0 = c.S3;
            c.RA = 2149275820u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149293524u);
            goto L25;
            L17:;
            // Reads the word 60 bytes before the entity, takes its upper halfword toward zero,
            // then its absolute value into A2. A0 starts at 2 * A2 + 64 and A1 at -108 (byte
            // 0x94); both drop by 2 per record.
            c.V1 = ps.ReadU32(c.S3 - 60u);
            if ((int)c.V1 >= 0)
            {
                c.V0 = (uint)((int)c.V1 >> 16);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 >> 16);
                c.V0 = 65535u;
                c.V1  = (uint)(c.V1 + c.V0);
                c.V0 = (uint)((int)c.V1 >> 16);
            }
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.V0;
            }
            else
            {
                c.A2 = c.V0;
                c.A2 = 0u - c.V0;
            }
            c.S0 = 0u;
            c.A1 = 4294967188u;
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 15);
            c.A0  = (uint)(c.V0 + 64u);
            c.S2 = ps.ReadU32(c.S3 + 124u);
            c.V0 = ps.ReadU16(c.S3 + 6u);
            c.T1 = ps.ReadU16(c.S3 + 2u);
            c.A3  = (uint)(c.V0 - 40u);
            c.T0  = (uint)(c.T1 - c.A2);
            // Fills 32 records starting from the head at 124. For record k, +8 = x - A2 + (k - 32)
            // and +10 = y - 40 + (k - 32), so the offset is -32 for record 0 and -1 for record 31.
            while (true)
            {
                Interrupts.Poll(c, m);
                ps.WriteU8(c.S2 + 13u, (byte)((c.A1) & 0xFF));
                c.A1 = (uint)(c.A1 - 2u);
                ps.WriteU8(c.S2 + 12u, (byte)((c.A0) & 0xFF));
                c.V0 = (uint)(c.S0 - 32u);
                c.S0 = (uint)(c.S0 + 1u);
                c.V1  = (uint)(c.T0 + c.V0);
                c.V0  = (uint)(c.A3 + c.V0);
                ps.WriteU16(c.S2 + 10u, (ushort)((c.V0) & 0xFFFFu));
                c.V0 = (uint)((int)c.S0 < 32 ? 1 : 0);
                ps.WriteU16(c.S2 + 8u, (ushort)((c.V1) & 0xFFFFu));
                c.S2 = ps.ReadU32(c.S2 + 0u);
                if (c.V0 == 0) break;
                c.A0 = (uint)(c.A0 - 2u);
            }
            c.A0 = (uint)(c.A0 - 2u);
            // Records after the 32nd all take x - A2 and y - 40 unshifted, the byte 2 * A2 at +12
            // and 84 at +13.
            if (c.S2 == 0)
            {
                c.V0 = c.A2 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
                c.V1  = (uint)(c.T1 - c.A2);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.A0 = 84u;
                do
                {
                    Interrupts.Poll(c, m);
                    ps.WriteU16(c.S2 + 8u, (ushort)((c.V1) & 0xFFFFu));
                    ps.WriteU16(c.S2 + 10u, (ushort)((c.A3) & 0xFFFFu));
                    ps.WriteU8(c.S2 + 12u, (byte)((c.V0) & 0xFF));
                    ps.WriteU8(c.S2 + 13u, (byte)((c.A0) & 0xFF));
                    c.S2 = ps.ReadU32(c.S2 + 0u);
                } while (c.S2 != 0);
            }
            // With byte 132 clear the step just exits. Otherwise the last record (address at 128)
            // gets 0 at +8 and +10 and 255 at +12 and +13. Its byte 4 rises by 8 into bytes 4 to 6
            // per call: from the 8 written earlier, 30 calls reach 248. The next call sets byte
            // 320 and advances.
            c.V0 = ps.ReadU8(c.S3 + 132u);
            c.S0 = ps.ReadU32(c.S3 + 128u);
            if (c.V0 == 0)
            {
                c.V1 = 255u;
                goto L25;
            }
            c.V1 = 255u;
            c.V0 = ps.ReadU8(c.S0 + 4u);
            ps.WriteU16(c.S0 + 8u, (ushort)((0u) & 0xFFFFu));
            ps.WriteU16(c.S0 + 10u, (ushort)((0u) & 0xFFFFu));
            ps.WriteU8(c.S0 + 12u, (byte)((c.V1) & 0xFF));
            c.V0 = (uint)(c.V0 < 248u ? 1 : 0);
            if (c.V0 == 0)
            {
                ps.WriteU8(c.S0 + 13u, (byte)((c.V1) & 0xFF));
            }
            else
            {
                ps.WriteU8(c.S0 + 13u, (byte)((c.V1) & 0xFF));
                c.V0 = ps.ReadU8(c.S0 + 4u);
                c.V0 = c.V0 + 8u;
                goto L22;
            }
            c.V0 = ps.ReadU16(c.S3 + 44u);
            c.V1 = 1u;
            ps.WriteU8(c.S3 + 320u, (byte)((c.V1) & 0xFF));
            goto L20;
            // Marks the head record with 1 at +7, 255 in bytes 4 to 6 and 64 at +38. Every
            // following record gets 8 at +50, and the last record's +50 is then set to 49.
            L18:;
            c.S2 = ps.ReadU32(c.S3 + 124u);
            c.V0 = 1u;
            ps.WriteU8(c.S2 + 7u, (byte)((c.V0) & 0xFF));
            c.V0 = 255u;
            ps.WriteU8(c.S2 + 5u, (byte)((c.V0) & 0xFF));
            ps.WriteU8(c.S2 + 6u, (byte)((c.V0) & 0xFF));
            ps.WriteU8(c.S2 + 4u, (byte)((c.V0) & 0xFF));
            c.V0 = 64u;
            ps.WriteU16(c.S2 + 38u, (ushort)((c.V0) & 0xFFFFu));
            c.S2 = ps.ReadU32(c.S2 + 0u);
            if (c.S2 == 0)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    ps.WriteU16(c.S2 + 50u, (ushort)((c.V0) & 0xFFFFu));
                    c.S2 = ps.ReadU32(c.S2 + 0u);
                } while (c.S2 != 0);
            }
            // Calls the routine at 2149290152 with A0 = 22, A1 = entity and A2 = 2147942400 +
            // 25304. It then calls the pointer at -14272 with 2 and 2, sets byte 320, and calls
            // the slot at -14372 with 1996, the same slot used earlier with 1544 and 1556.
            c.A0 = 22u;
            c.A1 = c.S3;
            c.V0 = 49u;
            c.S2 = ps.ReadU32(c.S3 + 128u);
            c.A2 = 2147942400u;
            c.A2  = (uint)(c.A2 + 25304u);
            ps.WriteU16(c.S2 + 50u, (ushort)((c.V0) & 0xFFFFu));
            c.RA = 2149276188u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290152u);
            c.A0 = 2u;
            c.V0 = ps.ReadU32((uint)(2147745792u - 14272u));
            c.A1 = 2u;
            c.RA = 2149276212u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 1u;
            ps.WriteU8(c.S3 + 320u, (byte)((c.V0) & 0xFF));
            c.V0 = ps.ReadU32((uint)(2147745792u - 14372u));
            c.A0 = 1996u;
            c.RA = 2149276240u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // L19 reloads the step and L20 stores it plus one; the S3 branches that finish a phase
            // join here.
            L19:;
            c.V0 = ps.ReadU16(c.S3 + 44u);
            L20:;
            c.V0 = (uint)(c.V0 + 1u);
            ps.WriteU16(c.S3 + 44u, (ushort)((c.V0) & 0xFFFFu));
            goto L25;
            // Fades the last record: while its byte 4 is at least 9, adding 248 in a byte lowers
            // it by 8 into bytes 4 to 6 (255, 247, ..., 15, 7). At 7, the next call goes to L23.
            L21:;
            c.S0 = ps.ReadU32(c.S3 + 128u);
            c.V0 = ps.ReadU8(c.S0 + 4u);
            c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
            if (c.V0 != 0) goto L23;
            c.V0 = ps.ReadU8(c.S0 + 4u);
            c.V0 = (uint)(c.V0 + 248u);
            L22:;
            ps.WriteU8(c.S0 + 4u, (byte)((c.V0) & 0xFF));
            ps.WriteU8(c.S0 + 6u, (byte)((c.V0) & 0xFF));
            ps.WriteU8(c.S0 + 5u, (byte)((c.V0) & 0xFF));
            goto L25;
            L23:;
            // Hands the stored index at 100 to the pointer at 2147745792 - 14412, then requests a
            // new chain with A0 = 4 and A1 = 16. A result of -1 exits with the step unchanged.
            c.A0 = ps.ReadU32(c.S3 + 100u);
            c.V0 = ps.ReadU32((uint)(2147745792u - 14412u));
            c.RA = 2149276340u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 4u;
            c.V0 = ps.ReadU32((uint)(2147745792u - 14368u));
            c.A1 = 16u;
            c.RA = 2149276364u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L25;
            }
            c.V0 = c.A0 << 1;
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = c.V0 << 2;
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1  = (uint)(c.V1 + 28652u);
            c.S2  = (uint)(c.V0 + c.V1);
            // S5 and S7 hold the entity x, S4 and S6 the entity y, both sign-extended; FP holds
            // -32 as the base for bytes +13 and +25.
            c.S0 = 0u;
            c.FP = 4294967264u;
            c.S5 = (uint)(short)ps.ReadU16(c.S3 + 2u);
            c.S4 = (uint)(short)ps.ReadU16(c.S3 + 6u);
            c.V0 = ps.ReadU32(c.S3 + 52u);
            c.V1 = 8388608u;
            ps.WriteU32(c.S3 + 100u, c.A0);
            ps.WriteU32(c.S3 + 124u, c.S2);
            c.S7 = c.S5;
            c.S6 = c.S4;
            c.V0 = (c.V0 | c.V1) & 0xFFFFFFFFu;
            ps.WriteU32(c.S3 + 52u, c.V0);
            c.S1 = c.S0 << 8;
            // Builds 16 records around (x, y). Fields +8, +10, +12 and +13 sample angle k * 256;
            // fields +20, +22, +24 and +25 sample (k + 1) * 256, so the last record's second angle
            // is 4096. Positions use the trig value divided by 64: an rcos result of 2048 gives x
            // + 32.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1;
                c.RA = 2149276472u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S1;
                c.V0 = c.V0 << 2;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = (uint)(c.S5 + c.V0);
                ps.WriteU16(c.S2 + 8u, (ushort)((c.V0) & 0xFFFFu));
                c.RA = 2149276496u;
                SoTN_main.rsin(c, m);
                c.A0 = c.S1;
                c.V0 = c.V0 << 2;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = (uint)(c.S4 - c.V0);
                ps.WriteU16(c.S2 + 10u, (ushort)((c.V0) & 0xFFFFu));
                c.RA = 2149276520u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S1;
                c.V0 = (uint)((int)c.V0 >> 4);
                // Shift-and-subtract forms (v >> 4) * 30 >> 8, since 16 times minus once is 15
                // times, and doubling gives 30 times. For v = 2048: 128 * 30 = 3840, shifted right
                // by 8 gives 15, so byte +12 is 47.
                c.V1 = c.V0 << 4;
                c.V1 = (uint)(c.V1 - c.V0);
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V1 = (uint)(c.V1 + 32u);
                ps.WriteU8(c.S2 + 12u, (byte)((c.V1) & 0xFF));
                c.RA = 2149276556u;
                SoTN_main.rsin(c, m);
                c.S0 = (uint)(c.S0 + 1u);
                c.S1 = c.S0 << 8;
                c.A0 = c.S1;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = c.V0 << 4;
                c.V1 = (uint)(c.V1 - c.V0);
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V1 = (uint)(c.FP - c.V1);
                ps.WriteU8(c.S2 + 13u, (byte)((c.V1) & 0xFF));
                c.RA = 2149276600u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S1;
                c.V0 = c.V0 << 2;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = (uint)(c.S5 + c.V0);
                ps.WriteU16(c.S2 + 20u, (ushort)((c.V0) & 0xFFFFu));
                c.RA = 2149276624u;
                SoTN_main.rsin(c, m);
                c.A0 = c.S1;
                c.V0 = c.V0 << 2;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = (uint)(c.S4 - c.V0);
                ps.WriteU16(c.S2 + 22u, (ushort)((c.V0) & 0xFFFFu));
                c.RA = 2149276648u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S1;
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = c.V0 << 4;
                c.V1 = (uint)(c.V1 - c.V0);
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V1 = (uint)(c.V1 + 32u);
                ps.WriteU8(c.S2 + 24u, (byte)((c.V1) & 0xFF));
                c.RA = 2149276684u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = c.V0 << 4;
                c.V1 = (uint)(c.V1 - c.V0);
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V1 = (uint)(c.FP - c.V1);
                // Each record also gets fixed values: 32 and 224 in bytes 36/48 and 37/49, 26 at
                // +26, 351 at +14, 64 at +38 and 1030 at +50. The centre (x, y) goes into +32/+34
                // and +44/+46.
                c.V0 = 32u;
                ps.WriteU8(c.S2 + 48u, (byte)((c.V0) & 0xFF));
                ps.WriteU8(c.S2 + 36u, (byte)((c.V0) & 0xFF));
                c.V0 = 224u;
                ps.WriteU8(c.S2 + 49u, (byte)((c.V0) & 0xFF));
                ps.WriteU8(c.S2 + 37u, (byte)((c.V0) & 0xFF));
                c.V0 = 26u;
                ps.WriteU16(c.S2 + 26u, (ushort)((c.V0) & 0xFFFFu));
                c.V0 = 351u;
                ps.WriteU16(c.S2 + 14u, (ushort)((c.V0) & 0xFFFFu));
                c.V0 = 64u;
                ps.WriteU16(c.S2 + 38u, (ushort)((c.V0) & 0xFFFFu));
                c.V0 = 1030u;
                ps.WriteU16(c.S2 + 50u, (ushort)((c.V0) & 0xFFFFu));
                c.V0 = (uint)((int)c.S0 < 16 ? 1 : 0);
                ps.WriteU8(c.S2 + 25u, (byte)((c.V1) & 0xFF));
                ps.WriteU16(c.S2 + 46u, (ushort)((c.S6) & 0xFFFFu));
                ps.WriteU16(c.S2 + 34u, (ushort)((c.S6) & 0xFFFFu));
                ps.WriteU16(c.S2 + 44u, (ushort)((c.S7) & 0xFFFFu));
                ps.WriteU16(c.S2 + 32u, (ushort)((c.S7) & 0xFFFFu));
                c.S2 = ps.ReadU32(c.S2 + 0u);
                if (c.V0 == 0) break;
                c.S1 = c.S0 << 8;
            }
            // Seeds the scale word at 12548 with 256 and advances the step, then falls into L24 in
            // the same call; L24 replaces that word before its loop.
            c.S1 = c.S0 << 8;
            c.V0 = ps.ReadU16(c.S3 + 44u);
            c.V1 = 256u;
            c.At = 2149384192u;
            ps.WriteU32(c.At + 12548u, c.V1);
            c.V0 = (uint)(c.V0 + 1u);
            ps.WriteU16(c.S3 + 44u, (ushort)((c.V0) & 0xFFFFu));
            L24:;
            // State kept between calls at base 2149384192: the phase at 12552 grows by 16, and the
            // level at 12556 becomes (rsin(phase) >> 8) + 208, clamped to 0..255.
            c.A0 = 2149384192u;
            c.A0 = ps.ReadU32(c.A0 + 12552u);
            c.A0  = (uint)(c.A0 + 16u);
            c.At = 2149384192u;
            ps.WriteU32(c.At + 12552u, c.A0);
            c.RA = 2149276856u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = (uint)(c.V0 + 208u);
            c.At = 2149384192u;
            ps.WriteU32(c.At + 12556u, c.V0);
            if ((int)c.V0 < 0)
            {
                c.At = 2149384192u;
                ps.WriteU32(c.At + 12556u, (uint)(0u));
            }
            c.V0 = 2149384192u;
            c.V0 = ps.ReadU32(c.V0 + 12556u);
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 255u;
                c.At = 2149384192u;
                ps.WriteU32(c.At + 12556u, c.V0);
            }
            // The scale at 12548 becomes (rcos(phase) >> 8) + 208 with no clamp. S4 points at a
            // table of 16 words at base + 1516.
            c.A0 = 2149384192u;
            c.A0 = ps.ReadU32(c.A0 + 12552u);
            c.S4 = 2149056512u;
            c.S4  = (uint)(c.S4 + 1516u);
            c.S0 = 0u;
            c.RA = 2149276948u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.S2 = ps.ReadU32(c.S3 + 124u);
            c.V0 = (uint)(c.V0 + 208u);
            c.At = 2149384192u;
            ps.WriteU32(c.At + 12548u, c.V0);
            // For each of 16 records, six entries are read at (k + d) mod 16 for d = 0, 5, 10, 1,
            // 6 and 11, and written to bytes 4, 5, 6, 16, 17 and 18. The shift down and back up
            // gives the modulo: k = 13, d = 5 gives 18 - 16 = 2, entry 2 at byte offset 8.
            do
            {
                Interrupts.Poll(c, m);
                if ((int)c.S0 >= 0)
                {
                    c.V0 = c.S0;
                }
                else
                {
                    c.V0 = c.S0;
                    c.V0 = (uint)(c.S0 + 15u);
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = (uint)(c.S0 - c.V0);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)(c.V0 + c.S4);
                c.A0 = ps.ReadU32(c.V0 + 0u);
                c.RA = 2149277012u;
                SoTN_main.rsin(c, m);
                // Each byte is ((rsin(entry) + 4096) >> 6) * scale >> 8, with a bias of 255 on
                // negative products so the shift rounds toward zero. For rsin = 0 and scale 208:
                // 64 * 208 = 13312, shifted right by 8 gives 52.
                c.V0 = (uint)(c.V0 + 4096u);
                c.V1 = 2149384192u;
                c.V1 = ps.ReadU32(c.V1 + 12548u);
                c.V0 = (uint)((int)c.V0 >> 6);
                long l4 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)l4;
                c.HI = (uint)(l4 >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 >= 0)
                {
                    c.V1 = (uint)(c.S0 + 5u);
                }
                else
                {
                    c.V1 = (uint)(c.S0 + 5u);
                    c.V0 = (uint)(c.V0 + 255u);
                }
                c.V0 = (uint)((int)c.V0 >> 8);
                ps.WriteU8(c.S2 + 4u, (byte)((c.V0) & 0xFF));
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = (uint)(c.S0 + 20u);
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = (uint)(c.V1 - c.V0);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)(c.V0 + c.S4);
                c.A0 = ps.ReadU32(c.V0 + 0u);
                c.RA = 2149277100u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)(c.V0 + 4096u);
                c.V1 = 2149384192u;
                c.V1 = ps.ReadU32(c.V1 + 12548u);
                c.V0 = (uint)((int)c.V0 >> 6);
                long l5 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)l5;
                c.HI = (uint)(l5 >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 >= 0)
                {
                    c.V1 = (uint)(c.S0 + 10u);
                }
                else
                {
                    c.V1 = (uint)(c.S0 + 10u);
                    c.V0 = (uint)(c.V0 + 255u);
                }
                c.V0 = (uint)((int)c.V0 >> 8);
                ps.WriteU8(c.S2 + 5u, (byte)((c.V0) & 0xFF));
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = (uint)(c.S0 + 25u);
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = (uint)(c.V1 - c.V0);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)(c.V0 + c.S4);
                c.A0 = ps.ReadU32(c.V0 + 0u);
                c.RA = 2149277188u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)(c.V0 + 4096u);
                c.V1 = 2149384192u;
                c.V1 = ps.ReadU32(c.V1 + 12548u);
                c.V0 = (uint)((int)c.V0 >> 6);
                long l6 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)l6;
                c.HI = (uint)(l6 >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 >= 0)
                {
                    c.S1 = (uint)(c.S0 + 1u);
                }
                else
                {
                    c.S1 = (uint)(c.S0 + 1u);
                    c.V0 = (uint)(c.V0 + 255u);
                }
                c.V0 = (uint)((int)c.V0 >> 8);
                ps.WriteU8(c.S2 + 6u, (byte)((c.V0) & 0xFF));
                if ((int)c.S1 >= 0)
                {
                    c.V0 = c.S1;
                }
                else
                {
                    c.V0 = c.S1;
                    c.V0 = (uint)(c.S0 + 16u);
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = (uint)(c.S1 - c.V0);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)(c.V0 + c.S4);
                c.A0 = ps.ReadU32(c.V0 + 0u);
                c.RA = 2149277276u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)(c.V0 + 4096u);
                c.V1 = 2149384192u;
                c.V1 = ps.ReadU32(c.V1 + 12548u);
                c.V0 = (uint)((int)c.V0 >> 6);
                long l7 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)l7;
                c.HI = (uint)(l7 >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 >= 0)
                {
                    c.V1 = (uint)(c.S0 + 6u);
                }
                else
                {
                    c.V1 = (uint)(c.S0 + 6u);
                    c.V0 = (uint)(c.V0 + 255u);
                }
                c.V0 = (uint)((int)c.V0 >> 8);
                ps.WriteU8(c.S2 + 16u, (byte)((c.V0) & 0xFF));
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = (uint)(c.S0 + 21u);
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = (uint)(c.V1 - c.V0);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)(c.V0 + c.S4);
                c.A0 = ps.ReadU32(c.V0 + 0u);
                c.RA = 2149277364u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)(c.V0 + 4096u);
                c.V1 = 2149384192u;
                c.V1 = ps.ReadU32(c.V1 + 12548u);
                c.V0 = (uint)((int)c.V0 >> 6);
                long l8 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)l8;
                c.HI = (uint)(l8 >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 >= 0)
                {
                    c.V1 = (uint)(c.S0 + 11u);
                }
                else
                {
                    c.V1 = (uint)(c.S0 + 11u);
                    c.V0 = (uint)(c.V0 + 255u);
                }
                c.V0 = (uint)((int)c.V0 >> 8);
                ps.WriteU8(c.S2 + 17u, (byte)((c.V0) & 0xFF));
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = (uint)(c.S0 + 26u);
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = (uint)(c.V1 - c.V0);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)(c.V0 + c.S4);
                c.A0 = ps.ReadU32(c.V0 + 0u);
                c.RA = 2149277452u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)(c.V0 + 4096u);
                c.V1 = 2149384192u;
                c.V1 = ps.ReadU32(c.V1 + 12548u);
                c.V0 = (uint)((int)c.V0 >> 6);
                long l9 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)l9;
                c.HI = (uint)(l9 >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 >= 0)
                {
                    c.V1 = c.S0 << 2;
                }
                else
                {
                    c.V1 = c.S0 << 2;
                    c.V0 = (uint)(c.V0 + 255u);
                }
                c.V0 = (uint)((int)c.V0 >> 8);
                ps.WriteU8(c.S2 + 18u, (byte)((c.V0) & 0xFF));
                // Bytes 28 to 30 and 40 to 42 all take the byte read at the level word, which was
                // clamped to 0..255 above.
                c.V0 = 2149384192u;
                c.V0 = ps.ReadU8(c.V0 + 12556u);
                c.V1  = (uint)(c.V1 + c.S4);
                ps.WriteU8(c.S2 + 42u, (byte)((c.V0) & 0xFF));
                ps.WriteU8(c.S2 + 41u, (byte)((c.V0) & 0xFF));
                ps.WriteU8(c.S2 + 40u, (byte)((c.V0) & 0xFF));
                ps.WriteU8(c.S2 + 30u, (byte)((c.V0) & 0xFF));
                ps.WriteU8(c.S2 + 29u, (byte)((c.V0) & 0xFF));
                ps.WriteU8(c.S2 + 28u, (byte)((c.V0) & 0xFF));
                // Table entry k grows by 32 each call, so the next call samples rsin at shifted
                // phases.
                c.V0 = ps.ReadU32(c.V1 + 0u);
                c.S0 = c.S1;
                c.V0 = (uint)(c.V0 + 32u);
                ps.WriteU32(c.V1 + 0u, c.V0);
                c.V0 = (uint)((int)c.S0 < 16 ? 1 : 0);
                // The next record comes from +0 of the current one; the loop ends on the count of
                // 16, not on a zero link.
                c.S2 = ps.ReadU32(c.S2 + 0u);
            } while (c.V0 != 0);
            // Exit shared by the S3-based branches: RA, FP and S7 down to S0 are reloaded from the
            // stack before returning.
            L25:;
            // Epilogue
            c.RA = ps.ReadU32(c.SP + 52);
            c.FP = ps.ReadU32(c.SP + 48);
            c.S7 = ps.ReadU32(c.SP + 44);
            c.S6 = ps.ReadU32(c.SP + 40);
            c.S5 = ps.ReadU32(c.SP + 36);
            c.S4 = ps.ReadU32(c.SP + 32);
            c.S3 = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 56;
            return;
        }
    }
}
