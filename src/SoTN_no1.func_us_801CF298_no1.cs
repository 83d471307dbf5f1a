/*
 * Two per-frame routines that work on PSMemory through the CpuContext registers.
 * func_us_801CF298_no1 runs the entity in A0 through a step held in its halfword at offset 44. At
 * setup it claims a companion element and keeps its index at offset 100 and its address at offset
 * 124. Later steps move that element's offset-20 halfword and derive the entity's offsets 70 and
 * 16 from it, and the entity is destroyed when AnimateEntity_no1 returns zero.
 * func_us_801CF57C_no1 advances the record in A1 by the step passed in A0, growing a halfword in
 * the record at its first word and returning the next step in V0. Both save the callee-saved
 * registers they use at entry and restore them before the normal return.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        /// <summary>
        /// Keeps the entity in S0 for the whole call. Step 0 sets up and then runs step 1's work in
        /// the same call. Steps 1 and 2 place the companion element and bump the step, step 3
        /// writes 8 to the element's offset 50, and higher steps only animate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801CF298_no1(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Reserves 24 bytes of stack; S0 and RA go to SP+16 and SP+20 and are reloaded before
            // returning.
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V1 = a.ReadU16(c.S0 + (uint)44);
            c.V0 = 1u;
            // Step 1 skips the setup block and goes straight to the placement code after it.
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)(c.V1) < 2 ? 1u : 0u);
            }
            else
            {
                // Only step 0 reaches the setup block below.
                c.V0 = ((int)(c.V1) < 2 ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                    {
                        goto L_801CF5B8;
                    }
                }
                else
                {
                    // Steps 2 and 3 carry 3 and 8 in V0 to their labels; step 3 stores that 8 in
                    // the element.
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto L_801CF2E8;
                    }
                    c.V0 = 3u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 8u;
                        goto L_801CF42C;
                    }
                    c.V0 = 8u;
                    goto L_801CF5B8;
                }
                // Clamps the signed halfword at offset 2 to -96..352. Both tests use the value
                // read before clamping, so 400 is written back as 352 and then left alone.
                c.V1 = (uint)(short)a.ReadU16(c.S0 + (uint)2);
                c.V0 = ((int)(c.V1) < 353 ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.V0 = ((int)(c.V1) < -96 ? 1u : 0u);
                }
                else
                {
                    c.V0 = ((int)(c.V1) < -96 ? 1u : 0u);
                    c.V0 = 352u;
                    a.WriteU16(c.S0 + (uint)2, (ushort)c.V0);
                    c.V0 = ((int)(c.V1) < -96 ? 1u : 0u);
                }
                if (c.V0 == 0u)
                {
                    c.V0 = 4294967200u;
                }
                else
                {
                    c.V0 = 4294967200u;
                    a.WriteU16(c.S0 + (uint)2, (ushort)c.V0);
                }
                // InitializeEntity_no1 receives a fixed address in A0.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2720u;
                c.RA = 2149380904u;
                InitializeEntity_no1(c, m);
                c.A0 = 2u;
                c.V0 = 4294967288u;
                a.WriteU16(c.S0 + (uint)18, (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU8(c.S0 + (uint)71, (byte)c.V0);
                // Loads a routine address from a fixed word and calls it with A0 = 2 and A1 = 1.
                // Its V0 is taken as a signed 16-bit index, and -1 goes straight to
                // DestroyEntity_no1 without animating.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408);
                c.A1 = 1u;
                c.RA = 2149380944u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)(c.V0) >> 16);
                c.V0 = 4294967295u;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto L_Destroy;
                }
                // Forms index * 52 by shifts and adds (2, 3, 12, 13, then 52 times). For example,
                // index 3 gives offset 156 into a fixed array, and the element's address goes in
                // A1.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                // Saves the index at offset 100 and the element address at offset 124, where later
                // steps read it back. Also sets bit 23 (0x800000) of the word at offset 52.
                c.V0 = a.ReadU32(c.S0 + (uint)52);
                a.WriteU32(c.S0 + (uint)100, c.A0);
                c.A0 = a.ReadU16(c.S0 + (uint)20);
                c.V1 = 8388608u;
                a.WriteU32(c.S0 + (uint)124, c.A1);
                c.V0 = c.V0 | c.V1;
                // With the halfword at offset 20 zero, the element gets the entity's offset-2
                // value minus 32; otherwise it gets that value plus 32. The result goes to both
                // offsets 8 and 20 of the element.
                if (c.A0 == 0u)
                {
                    a.WriteU32(c.S0 + (uint)52, c.V0);
                    c.V0 = a.ReadU16(c.S0 + (uint)2);
                    c.V0 = c.V0 - 32u;
                    goto L_801CF484;
                }
                {
                    a.WriteU32(c.S0 + (uint)52, c.V0);
                    c.V0 = a.ReadU16(c.S0 + (uint)2);
                    c.V0 = c.V0 + 32u;
                }
L_801CF484:
                a.WriteU16(c.A1 + (uint)20, (ushort)c.V0);
                a.WriteU16(c.A1 + (uint)8, (ushort)c.V0);
                // Fills the element: 104 at bytes 4, 5, 16 and 17, 112 at bytes 6 and 18, the
                // entity's offset-6 value minus 9 at offsets 10 and 22, its offset-36 value at 38,
                // and 10 at 50. A0 = 1669 is the argument for the fixed call that follows.
                c.A0 = 1669u;
                c.V1 = a.ReadU16(c.S0 + (uint)6);
                c.V0 = 104u;
                a.WriteU8(c.A1 + (uint)16, (byte)c.V0);
                a.WriteU8(c.A1 + (uint)4, (byte)c.V0);
                a.WriteU8(c.A1 + (uint)17, (byte)c.V0);
                a.WriteU8(c.A1 + (uint)5, (byte)c.V0);
                c.V0 = 112u;
                a.WriteU8(c.A1 + (uint)18, (byte)c.V0);
                a.WriteU8(c.A1 + (uint)6, (byte)c.V0);
                c.V1 = c.V1 - 9u;
                a.WriteU16(c.A1 + (uint)22, (ushort)c.V1);
                a.WriteU16(c.A1 + (uint)10, (ushort)c.V1);
                c.V1 = a.ReadU16(c.S0 + (uint)36);
                c.V0 = 10u;
                a.WriteU16(c.A1 + (uint)50, (ushort)c.V0);
                a.WriteU16(c.A1 + (uint)38, (ushort)c.V1);
                c.RA = 2149381128u;
                // Setup then runs on into the step-1 code below, which raises the step to 1.
                Dispatcher.Call(c, m, 2149360156u);
            }
            // Sets the element's offset 20 from a signed global value. With the entity's offset 20
            // nonzero, it takes the global only when that exceeds the element's offset 8, else
            // 256. With offset 20 zero, it takes the global only when it is below offset 8, else
            // 0.
            c.A1 = a.ReadU32(c.S0 + (uint)124);
            c.V0 = a.ReadU16(c.S0 + (uint)20);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 13274);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(short)a.ReadU16(c.A1 + (uint)8);
                c.V0 = ((int)(c.V0) < (int)(c.V1) ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.V0 = 256u;
                    goto L_801CF5A4;
                }
                c.V0 = 256u;
                a.WriteU16(c.A1 + (uint)20, (ushort)c.V0);
                goto L_801CF5B4;
            }
            c.V0 = (uint)(short)a.ReadU16(c.A1 + (uint)8);
            c.V0 = ((int)(c.V1) < (int)(c.V0) ? 1u : 0u);
            if (c.V0 == 0u)
            {
                goto L_801CF5A8;
            }
L_801CF5A4:
            a.WriteU16(c.A1 + (uint)20, (ushort)c.V1);
            goto L_801CF5B4;
L_801CF5A8:
            a.WriteU16(c.A1 + (uint)20, (ushort)0);
L_801CF5B4:
            c.V1 = (uint)(short)a.ReadU16(c.A1 + (uint)20);
            c.A0 = (uint)(short)a.ReadU16(c.A1 + (uint)8);
            // Writes 4 to offset 60, then takes half the absolute distance between the element's
            // offsets 20 and 8. For example, 256 and 100 give 78.
            c.V0 = 4u;
            a.WriteU16(c.S0 + (uint)60, (ushort)c.V0);
            c.V1 = c.V1 - c.A0;
            if ((int)(c.V1) < 0)
            {
                c.V1 = 0u - c.V1;
            }
            // Adding the sign bit makes the arithmetic shift round toward zero; after the absolute
            // value this only matters for the most negative int.
            c.V0 = c.V1 >> 31;
            c.V0 = c.V1 + c.V0;
            c.V0 = (uint)((int)(c.V0) >> 1);
            // Only the low 8 bits are stored, so a halved distance above 255 wraps.
            a.WriteU8(c.S0 + (uint)70, (byte)c.V0);
            c.V0 = a.ReadU16(c.S0 + (uint)44);
            c.V1 = a.ReadU8(c.S0 + (uint)70);
            // Advances the step and sets offset 16 to minus the offset-70 byte minus 32; for
            // example, 78 gives -110.
            c.V0 = c.V0 + 1u;
            c.V1 = 0u - c.V1;
            c.V1 = c.V1 - 32u;
            a.WriteU16(c.S0 + (uint)44, (ushort)c.V0);
            a.WriteU16(c.S0 + (uint)16, (ushort)c.V1);
            goto L_801CF5B8;
// Step 2 advances the step to 3 and writes 2 to the element's offset 50. With offset 68 nonzero it
// then only clears offset 60.
L_801CF2E8:
            c.V0 = a.ReadU16(c.S0 + (uint)44);
            c.A1 = a.ReadU32(c.S0 + (uint)124);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + (uint)44, (ushort)c.V0);
            c.V0 = 2u;
            a.WriteU16(c.A1 + (uint)50, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + (uint)68);
            if (c.V0 != 0u)
            {
                c.V0 = 9u;
                goto L_ClearTimer;
            }
            // Otherwise sets offset 60 to 9 and sets the element's offset 20 to 256 or 0 by the
            // entity's offset 20. It then recomputes offsets 70 and 16 as step 1 does.
            c.V0 = 9u;
            c.V1 = a.ReadU16(c.S0 + (uint)20);
            if (c.V1 == 0u)
            {
                a.WriteU16(c.S0 + (uint)60, (ushort)c.V0);
            }
            else
            {
                a.WriteU16(c.S0 + (uint)60, (ushort)c.V0);
                c.V0 = 256u;
                a.WriteU16(c.A1 + (uint)20, (ushort)c.V0);
                goto L_SetDistance;
            }
            a.WriteU16(c.A1 + (uint)20, (ushort)0);
L_SetDistance:
            c.V0 = (uint)(short)a.ReadU16(c.A1 + (uint)20);
            c.V1 = (uint)(short)a.ReadU16(c.A1 + (uint)8);
            c.V0 = c.V0 - c.V1;
            if ((int)(c.V0) >= 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V1 = 0u - c.V1;
            }
            c.V0 = c.V1 >> 31;
            c.V0 = c.V1 + c.V0;
            c.V0 = (uint)((int)(c.V0) >> 1);
            a.WriteU8(c.S0 + (uint)70, (byte)c.V0);
            c.V0 = a.ReadU8(c.S0 + (uint)70);
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 - 32u;
            a.WriteU16(c.S0 + (uint)16, (ushort)c.V0);
            goto L_801CF5B8;
// Step 3 writes the 8 from V0 to the element's offset 50 and clears offset 60. The step is not
// advanced, so later calls repeat this.
L_801CF42C:
            c.A1 = a.ReadU32(c.S0 + (uint)124);
            a.WriteU16(c.A1 + (uint)50, (ushort)c.V0);
L_ClearTimer:
            a.WriteU16(c.S0 + (uint)60, (ushort)0);
// AnimateEntity_no1 gets a fixed address in A0 and the entity in A1. A zero V0 destroys the
// entity, and nonzero keeps it.
L_801CF5B8:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10816u;
            c.A1 = c.S0;
            c.RA = 2149381464u;
            AnimateEntity_no1(c, m);
            if (c.V0 != 0u)
            {
                goto L_Return;
            }
L_Destroy:
            c.A0 = c.S0;
            c.RA = 2149381480u;
            DestroyEntity_no1(c, m);
// Restores RA and S0 and releases the 24-byte frame.
L_Return:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Keeps the record from A1 in S0 and the step from A0 in S1. Returns the step, possibly
        /// advanced, masked to 8 bits in V0. Steps 5 and up go straight to UnkPrimHelper_no1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801CF57C_no1(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A1;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            // Steps 0 to 4 read a code address from a five-word table at a fixed base plus 19196
            // plus step*4. Each known address is matched to its label; any other is handed to
            // Dispatcher.Call, and the method returns at once.
            c.V1 = c.S1 & 255u;
            c.V0 = (uint)((c.V1 < 5u) ? 1 : 0);
            if (c.V0 == 0u)
            {
                a.WriteU32(c.SP + 24u, c.RA);
            }
            else
            {
                a.WriteU32(c.SP + 24u, c.RA);
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 19196u);
                uint t9 = c.V0;
                if (t9 <= 2149381788u)
                {
                    if (t9 == 2149381564u)
                    {
                        goto L_801CF628;
                    }
                    if (t9 == 2149381788u)
                    {
                        goto L_801CF6AC;
                    }
                }
                else
                {
                    if (t9 == 2149381884u)
                    {
                        goto L_801CF7C0;
                    }
                    if (t9 == 2149382036u)
                    {
                        goto L_801CF878;
                    }
                    if (t9 == 2149382092u)
                    {
                        goto L_801CF89C;
                    }
                }
                Dispatcher.Call(c, m, c.V0);
                return;
// First case: after UnkPolyFunc2_no1, sets the record's halfwords and bytes. It copies two
// halfwords from the record at a global pointer into the sub-record at the record's first word. It
// also sets that sub-record's offsets 28 and 30 to 64, byte 42 to 128, and offsets 32 and 34 to 0.
L_801CF628:
                c.A0 = c.S0;
                c.RA = 2149381572u;
                UnkPolyFunc2_no1(c, m);
                c.V0 = 26u;
                a.WriteU16(c.S0 + (uint)26, (ushort)c.V0);
                c.V0 = 413u;
                a.WriteU16(c.S0 + (uint)14, (ushort)c.V0);
                c.V0 = 63u;
                a.WriteU8(c.S0 + (uint)48, (byte)c.V0);
                a.WriteU8(c.S0 + (uint)24, (byte)c.V0);
                c.V0 = 192u;
                a.WriteU8(c.S0 + (uint)25, (byte)c.V0);
                a.WriteU8(c.S0 + (uint)13, (byte)c.V0);
                c.V0 = 255u;
                a.WriteU8(c.S0 + (uint)36, (byte)0);
                a.WriteU8(c.S0 + (uint)12, (byte)0);
                a.WriteU8(c.S0 + (uint)49, (byte)c.V0);
                a.WriteU8(c.S0 + (uint)37, (byte)c.V0);
                c.A0 = 2147942400u;
                c.A0 = a.ReadU32(c.A0 - 15432);
                c.V1 = a.ReadU32(c.S0 + (uint)0);
                c.V0 = a.ReadU16(c.A0 + (uint)2);
                a.WriteU16(c.V1 + (uint)20, (ushort)c.V0);
                c.V1 = a.ReadU32(c.S0 + (uint)0);
                c.V0 = a.ReadU16(c.A0 + (uint)6);
                a.WriteU16(c.V1 + (uint)10, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S0 + (uint)0);
                c.V1 = 64u;
                a.WriteU16(c.V0 + (uint)28, (ushort)c.V1);
                c.V0 = a.ReadU32(c.S0 + (uint)0);
                a.WriteU16(c.V0 + (uint)30, (ushort)c.V1);
                c.V1 = a.ReadU32(c.S0 + (uint)0);
                c.V0 = 128u;
                a.WriteU8(c.V1 + (uint)42, (byte)c.V0);
                c.V0 = a.ReadU8(c.S0 + (uint)43);
                c.V1 = a.ReadU32(c.S0 + (uint)0);
                c.V0 = c.V0 | 16u;
                a.WriteU8(c.S0 + (uint)43, (byte)c.V0);
                a.WriteU16(c.V1 + (uint)32, (ushort)0);
                c.V0 = a.ReadU32(c.S0 + (uint)0);
                c.A1 = 2147942400u;
                c.A1 = a.ReadU32(c.A1 - 15432);
                c.V1 = a.ReadU16(c.V0 + (uint)32);
                // Advances the step and sets offset 38 to the global record's offset 36 plus 3 and
                // offset 50 to 55. After UnkPrimHelper_no1 and the fixed call with A0 = 1650, it
                // runs on into the second case in the same call.
                c.S1 = c.S1 + 1u;
                a.WriteU16(c.V0 + (uint)34, (ushort)c.V1);
                c.V0 = a.ReadU16(c.A1 + (uint)36);
                c.A0 = c.S0;
                c.V0 = c.V0 + 3u;
                a.WriteU16(c.S0 + (uint)38, (ushort)c.V0);
                c.V0 = 55u;
                a.WriteU16(c.S0 + (uint)50, (ushort)c.V0);
                c.RA = 2149381780u;
                UnkPrimHelper_no1(c, m);
                c.A0 = 1650u;
                c.RA = 2149381788u;
                Dispatcher.Call(c, m, 2149360156u);
// Second case: adds 768 to the sub-record's offset 32 and mirrors it to 34. Once the signed value
// reaches 6145, the step advances, offset 14 becomes 412 and byte 42 becomes 40. From 0, the ninth
// addition (6912) is the first to pass, counting the one on the setup call.
L_801CF6AC:
                c.V1 = a.ReadU32(c.S0 + (uint)0);
                c.V0 = a.ReadU16(c.V1 + (uint)32);
                c.V0 = c.V0 + 768u;
                a.WriteU16(c.V1 + (uint)32, (ushort)c.V0);
                c.V1 = a.ReadU32(c.S0 + (uint)0);
                c.V0 = a.ReadU16(c.V1 + (uint)32);
                a.WriteU16(c.V1 + (uint)34, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S0 + (uint)0);
                c.V0 = (uint)(short)a.ReadU16(c.V0 + (uint)32);
                c.V0 = ((int)(c.V0) < 6145 ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.V0 = 412u;
                    goto L_801CF894;
                }
                c.V0 = 412u;
                c.S1 = c.S1 + 1u;
                c.V1 = a.ReadU32(c.S0 + (uint)0);
                a.WriteU16(c.S0 + (uint)14, (ushort)c.V0);
                c.V0 = 40u;
                a.WriteU8(c.V1 + (uint)42, (byte)c.V0);
                goto L_801CF894;
// Third case: adds 384 per call with a limit of 8193, so from 6912 the fourth call (8448) passes.
// That call sets offset 14 to 414 and new byte values, and puts 64 in bytes 36 and 12 and the
// sub-record's byte 42. It also sets bit 10 (1024) of offset 50.
L_801CF7C0:
                c.V1 = a.ReadU32(c.S0 + (uint)0);
                c.V0 = a.ReadU16(c.V1 + (uint)32);
                c.V0 = c.V0 + 384u;
                a.WriteU16(c.V1 + (uint)32, (ushort)c.V0);
                c.V1 = a.ReadU32(c.S0 + (uint)0);
                c.V0 = a.ReadU16(c.V1 + (uint)32);
                a.WriteU16(c.V1 + (uint)34, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S0 + (uint)0);
                c.V0 = (uint)(short)a.ReadU16(c.V0 + (uint)32);
                c.V0 = ((int)(c.V0) < 8193 ? 1u : 0u);
                if (c.V0 != 0u)
                {
                    c.V0 = 414u;
                    goto L_801CF894;
                }
                c.V0 = 414u;
                c.S1 = c.S1 + 1u;
                a.WriteU16(c.S0 + (uint)14, (ushort)c.V0);
                c.V0 = 127u;
                a.WriteU8(c.S0 + (uint)48, (byte)c.V0);
                a.WriteU8(c.S0 + (uint)24, (byte)c.V0);
                c.V0 = 192u;
                a.WriteU8(c.S0 + (uint)25, (byte)c.V0);
                a.WriteU8(c.S0 + (uint)13, (byte)c.V0);
                c.V0 = 255u;
                a.WriteU8(c.S0 + (uint)49, (byte)c.V0);
                a.WriteU8(c.S0 + (uint)37, (byte)c.V0);
                c.V0 = a.ReadU16(c.S0 + (uint)50);
                c.V1 = a.ReadU32(c.S0 + (uint)0);
                c.A0 = 64u;
                a.WriteU8(c.S0 + (uint)36, (byte)c.A0);
                a.WriteU8(c.S0 + (uint)12, (byte)c.A0);
                c.V0 = c.V0 | 1024u;
                a.WriteU16(c.S0 + (uint)50, (ushort)c.V0);
                a.WriteU8(c.V1 + (uint)42, (byte)c.A0);
                goto L_801CF894;
// Fourth case: adds 64 and advances the step once the value reaches 10241. It then falls into the
// fifth case, so each call here adds 128 in all and can advance the step twice.
L_801CF878:
                c.V1 = a.ReadU32(c.S0 + (uint)0);
                c.V0 = a.ReadU16(c.V1 + (uint)32);
                c.V0 = c.V0 + 64u;
                a.WriteU16(c.V1 + (uint)32, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S0 + (uint)0);
                c.V0 = (uint)(short)a.ReadU16(c.V0 + (uint)32);
                c.V0 = ((int)(c.V0) < 10241 ? 1u : 0u);
                if (c.V0 == 0u)
                {
                    c.S1 = c.S1 + 1u;
                }
// Fifth case: adds 64, mirrors it to offset 34, and lowers byte 42 by one, since adding 255 wraps
// within the byte. The step advances when the byte reaches 0.
L_801CF89C:
                c.V1 = a.ReadU32(c.S0 + (uint)0);
                c.V0 = a.ReadU16(c.V1 + (uint)32);
                c.V0 = c.V0 + 64u;
                a.WriteU16(c.V1 + (uint)32, (ushort)c.V0);
                c.V1 = a.ReadU32(c.S0 + (uint)0);
                c.V0 = a.ReadU16(c.V1 + (uint)32);
                a.WriteU16(c.V1 + (uint)34, (ushort)c.V0);
                c.V1 = a.ReadU32(c.S0 + (uint)0);
                c.V0 = a.ReadU8(c.V1 + (uint)42);
                c.V0 = c.V0 + 255u;
                a.WriteU8(c.V1 + (uint)42, (byte)c.V0);
                c.V0 = a.ReadU32(c.S0 + (uint)0);
                c.V0 = a.ReadU8(c.V0 + (uint)42);
                if (c.V0 == 0u)
                {
                    c.S1 = c.S1 + 1u;
                }
            }
// Each case ends here: UnkPrimHelper_no1 runs on the record, then the step is returned in V0 and
// S0, S1 and RA are restored.
L_801CF894:
            c.A0 = c.S0;
            c.RA = 2149382196u;
            UnkPrimHelper_no1(c, m);
            c.V0 = c.S1 & 255u;
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
