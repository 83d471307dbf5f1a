/*
 * Three per-frame entity updates share one setup. On step 0 (the halfword at entity+44), each
 * calls BO0_InitializeEntity, then gets an index from a routine whose address is read from a fixed
 * memory slot. An index of -1 destroys the entity; any other index becomes a pointer into an array
 * of 52-byte records chained through each record's first word. The index and that list head are
 * stored at +100 and +124, and bit 8388608 is set in the word at +52. func_801BA128 then makes its
 * head record follow another entity and, past a limit, frees itself; func_801BA4AC spawns records
 * with random values and steps them each frame; func_801BA724 copies a block of global data and
 * styles its head record. Each method saves the registers it uses on a stack frame on entry and
 * restores them on every exit path.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo0
    {
        /// <summary>
        /// Update for the entity passed in A0. Step 0 fills its record list and returns in the same
        /// call; step 1 runs the motion code; any other step only restores registers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BA128(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            long product;
            // The 56-byte frame holds S0 to S3 and RA at offsets 32 to 48, while SP+16 to SP+24
            // carry the extra arguments of the explosion spawner. S1 keeps the entity pointer for
            // the whole call because A0 is reused for arguments.
            c.SP = c.SP - 56u;
            a.WriteU32(c.SP + 36u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 48u, c.RA);
            a.WriteU32(c.SP + 44u, c.S3);
            a.WriteU32(c.SP + 40u, c.S2);
            a.WriteU32(c.SP + 32u, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            if (c.V1 == 0u) goto L4;
            if (c.V1 != c.V0) goto L3;
            goto L0;
            L4:
            c.A0 = 2149056512u;
            c.A0 = unchecked(c.A0 + 1548u);
            c.RA = 2149294452u;
            BO0_InitializeEntity(c, m);
            // Calls the routine stored at 2147745792 - 14408 with A0 = 2 and A1 = 1, and treats
            // its V0 result as a signed 16-bit index.
            c.A0 = 2u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149294476u;
            Dispatcher.Call(c, m, unchecked(c.V0));
            // Shifting left and then arithmetically right by 16 sign-extends the low halfword, so
            // 0xFFFF becomes uint.MaxValue, the -1 that sends control to L2 and destroys the
            // entity.
            c.V0 = unchecked((uint)((int)c.V0 << 16));
            c.A0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = unchecked((uint)((int)c.A0 << 1));
                goto L2;
            }
            // Multiplies the index by 52 with shifts and adds. For index 3: 3<<1 = 6, +3 = 9, <<2
            // = 36, +3 = 39, <<2 = 156. Adding the base 2148007936 + 28652 gives the address of
            // record 3.
            c.V0 = unchecked((uint)((int)c.A0 << 1));
            c.V0 = unchecked(c.V0 + c.A0);
            c.V0 = unchecked((uint)((int)c.V0 << 2));
            c.V0 = unchecked(c.V0 + c.A0);
            c.V0 = unchecked((uint)((int)c.V0 << 2));
            c.V1 = 2148007936u;
            c.V1 = unchecked(c.V1 + 28652u);
            c.S0 = unchecked(c.V0 + c.V1);
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            // Also clears the halfword at +60. The flags write appears on both branches, so bit
            // 8388608 is set whether or not the head is null.
            a.WriteU32(c.S1 + 100u, c.A0);
            a.WriteU16(c.S1 + 60u, (ushort)(0u));
            a.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = (c.V0) | (c.V1);
            if (c.S0 != 0u) goto L1;
            a.WriteU32(c.S1 + 52u, c.V0);
            goto L3;
            L1:
            a.WriteU32(c.S1 + 52u, c.V0);
            // The loop constants are loaded once before the walk: bytes 96, 128, 96 go to +4 to
            // +6, bytes 0, 32, 0 to +16 to +18, and 160 to the halfword at +38.
            c.A0 = 96u;
            c.A3 = 128u;
            c.A2 = 32u;
            c.A1 = 160u;
            do
            {
                // Each record receives the entity's x (+2) at +8 and +20 and its y (+6) at +10 and
                // +22. The value 55 is ORed into its halfword at +50, which keeps bits already set
                // there. The word at record+0 is the next pointer, and zero ends the walk.
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S1 + 2u);
                a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
                a.WriteU16(c.S0 + 8u, (ushort)(c.V0));
                c.V1 = a.ReadU16(c.S1 + 6u);
                c.V0 = a.ReadU16(c.S0 + 50u);
                a.WriteU8(c.S0 + 4u, (byte)(c.A0));
                a.WriteU8(c.S0 + 5u, (byte)(c.A3));
                a.WriteU8(c.S0 + 6u, (byte)(c.A0));
                a.WriteU8(c.S0 + 16u, (byte)(0u));
                a.WriteU8(c.S0 + 17u, (byte)(c.A2));
                a.WriteU8(c.S0 + 18u, (byte)(0u));
                a.WriteU16(c.S0 + 38u, (ushort)(c.A1));
                c.V0 = (c.V0) | (55u);
                a.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                a.WriteU16(c.S0 + 22u, (ushort)(c.V1));
                a.WriteU16(c.S0 + 10u, (ushort)(c.V1));
                c.S0 = a.ReadU32(c.S0);
            } while (c.S0 != 0);
            goto L3;
            L0:
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 12434u);
            c.V1 = a.ReadU16(c.S1 + 6u);
            c.S0 = a.ReadU32(c.S1 + 124u);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked((uint)((int)c.V0 << 16));
            c.V0 = unchecked((uint)((int)((int)c.V0 >> 16)));
            c.V0 = unchecked(((int)c.V0 < 465) ? 1u : 0u);
            if (c.V0 != 0u) goto L11;
            // Past the limit, the head record's +22 grows by 2 each frame. The halfword at +46 is
            // a once-only latch: the first such frame calls BO0_PlaySfxPositional with 1643 and
            // the spawner, then sets +46 to 1 so later frames skip both calls.
            c.V0 = a.ReadU16(c.S0 + 22u);
            c.V0 = unchecked(c.V0 + 2u);
            a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 != 0u) goto L23;
            c.A0 = 1643u;
            c.RA = 2149294744u;
            BO0_PlaySfxPositional(c, m);
            // Spawner arguments are A0 = this entity, A1 = 1, A2 = 2 and A3 = 0, plus the stack
            // words at SP+16, +20 and +24 set to 0, 3 and 0.
            c.A0 = c.S1;
            c.A1 = 1u;
            c.V0 = 3u;
            c.A2 = 2u;
            c.A3 = 0u;
            a.WriteU32(c.SP + 16u, 0u);
            a.WriteU32(c.SP + 20u, c.V0);
            a.WriteU32(c.SP + 24u, 0u);
            c.RA = 2149294780u;
            BO0_EntityExplosionVariantsSpawner(c, m);
            c.V0 = 1u;
            a.WriteU16(c.S1 + 46u, (ushort)(c.V0));
            goto L23;
            L11:
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.V1 = a.ReadU32(c.S1 + 4u);
            c.V0 = unchecked((uint)((int)c.V0 + 4096u));
            c.V1 = unchecked((uint)((int)c.V1 + (int)c.V0));
            a.WriteU32(c.S1 + 12u, c.V0);
            a.WriteU32(c.S1 + 4u, c.V1);
            // Compares the head record's +10 and +22 as signed halfwords. A gap of 9 or more falls
            // through; a smaller gap goes to L26.
            c.V0 = unchecked((uint)((short)(a.ReadU16(c.S0 + 10u))));
            c.V1 = unchecked((uint)((short)(a.ReadU16(c.S0 + 22u))));
            c.V0 = unchecked(c.V0 - c.V1);
            c.V0 = unchecked(((int)c.V0 < 9) ? 1u : 0u);
            if (c.V0 != 0u) goto L26;
            // Pins +10 to the entity's y and +22 to y - 9. It then moves the word at +0 by a
            // quarter of the change in the word behind the pointer at +164 since the value saved
            // at +128.
            c.V0 = a.ReadU16(c.S1 + 6u);
            a.WriteU16(c.S0 + 10u, (ushort)(c.V0));
            c.V0 = unchecked(c.V0 - 9u);
            a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
            c.V1 = a.ReadU32(c.S1 + 164u);
            c.V0 = a.ReadU32(c.S1 + 128u);
            c.V1 = a.ReadU32(c.V1);
            c.V0 = unchecked(c.V1 - c.V0);
            // Adding 3 before the arithmetic shift makes the divide by 4 round toward zero for
            // negative deltas. For -6 this gives (-6+3)>>2 = -1 rather than -6>>2 = -2.
            if ((int)c.V0 >= 0) goto L24;
            c.V0 = unchecked(c.V0 + 3u);
            L24:
            c.V1 = a.ReadU32(c.S1);
            c.V0 = unchecked((uint)((int)c.V0 >> 2));
            c.V0 = unchecked(c.V0 + c.V1);
            a.WriteU32(c.S1, c.V0);
            goto L23;
            L26:
            c.V1 = a.ReadU32(c.S1 + 164u);
            c.V0 = a.ReadU16(c.V1 + 2u);
            a.WriteU16(c.S1 + 2u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.V1 + 6u);
            a.WriteU16(c.S1 + 6u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.V1 + 30u);
            c.S2 = a.ReadU16(c.S1 + 48u);
            c.A0 = unchecked(c.V0 - 384u);
            c.V0 = a.ReadU16(c.V1 + 20u);
            // The other entity's halfword at +20 picks the sign of the x offset: nonzero adds the
            // cosine term, and zero (L43) subtracts it.
            if (c.V0 == 0u) goto L43;
            c.S3 = c.A0;
            c.A0 = unchecked((uint)((int)c.A0 << 16));
            c.A0 = unchecked((uint)((int)((int)c.A0 >> 16)));
            c.RA = 2149294988u;
            SoTN_main.rcos(c, m);
            // The rcos result times the sign-extended radius, shifted right 12, gives the offset,
            // so 4096 acts as one. For radius 32 and a result of 2048: 65536 >> 12 = 16.
            c.V1 = unchecked((uint)((int)c.S2 << 16));
            c.V1 = unchecked((uint)((int)((int)c.V1 >> 16)));
            product = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = unchecked((uint)product);
            c.HI = unchecked((uint)(product >> 32));
            c.V1 = a.ReadU16(c.S1 + 2u);
            c.V0 = c.LO;
            c.V0 = unchecked((uint)((int)c.V0 >> 12));
            c.V1 = unchecked(c.V1 + c.V0);
            goto L50;
            L43:
            c.S3 = c.A0;
            c.A0 = unchecked((uint)((int)c.A0 << 16));
            c.A0 = unchecked((uint)((int)((int)c.A0 >> 16)));
            c.RA = 2149295032u;
            SoTN_main.rcos(c, m);
            c.V1 = unchecked((uint)((int)c.S2 << 16));
            c.V1 = unchecked((uint)((int)((int)c.V1 >> 16)));
            product = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = unchecked((uint)product);
            c.HI = unchecked((uint)(product >> 32));
            c.V1 = a.ReadU16(c.S1 + 2u);
            c.V0 = c.LO;
            c.V0 = unchecked((uint)((int)c.V0 >> 12));
            c.V1 = unchecked(c.V1 - c.V0);
            L50:
            a.WriteU16(c.S1 + 2u, (ushort)(c.V1));
            // The y offset is always subtracted, using rsin of the same angle in S3 and the same
            // radius in S2.
            c.A0 = unchecked((uint)((int)c.S3 << 16));
            c.A0 = unchecked((uint)((int)((int)c.A0 >> 16)));
            c.RA = 2149295076u;
            SoTN_main.rsin(c, m);
            c.V1 = unchecked((uint)((int)c.S2 << 16));
            c.V1 = unchecked((uint)((int)((int)c.V1 >> 16)));
            product = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = unchecked((uint)product);
            c.HI = unchecked((uint)(product >> 32));
            c.V1 = a.ReadU16(c.S1 + 6u);
            c.V0 = c.LO;
            c.V0 = unchecked((uint)((int)c.V0 >> 12));
            c.V1 = unchecked(c.V1 - c.V0);
            a.WriteU16(c.S1 + 6u, (ushort)(c.V1));
            // Sets +22 to the new y and +10 to new y + (old +10 - old +22 + 1). When that gap plus
            // one is 9 or more, y also gains 8. Example: with old +10 = 120, old +22 = 112 and y =
            // 100, the gap plus one is 9, so +10 becomes 109 and y becomes 108.
            c.V0 = a.ReadU16(c.S0 + 10u);
            c.A0 = a.ReadU16(c.S0 + 22u);
            a.WriteU16(c.S0 + 22u, (ushort)(c.V1));
            c.V0 = unchecked(c.V0 - c.A0);
            c.V0 = unchecked(c.V0 + 1u);
            c.V1 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked((uint)((int)c.V0 << 16));
            c.V0 = unchecked((uint)((int)((int)c.V0 >> 16)));
            c.V0 = unchecked(((int)c.V0 < 9) ? 1u : 0u);
            if (c.V0 == 0u) goto L69;
            a.WriteU16(c.S0 + 10u, (ushort)(c.V1));
            goto L70;
            L69:
            a.WriteU16(c.S0 + 10u, (ushort)(c.V1));
            c.V0 = a.ReadU16(c.S1 + 6u);
            c.V0 = unchecked(c.V0 + 8u);
            a.WriteU16(c.S1 + 6u, (ushort)(c.V0));
            L70:
            L23:
            c.V0 = a.ReadU16(c.S1 + 2u);
            a.WriteU16(c.S0 + 8u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S1 + 2u);
            a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            c.V1 = a.ReadU32(c.S1 + 164u);
            c.V0 = a.ReadU32(c.V1);
            a.WriteU32(c.S1 + 128u, c.V0);
            c.V0 = unchecked((uint)((short)(a.ReadU16(c.S0 + 10u))));
            c.V1 = unchecked((uint)((short)(a.ReadU16(c.S0 + 22u))));
            c.V0 = unchecked(((int)c.V0 < (int)c.V1) ? 1u : 0u);
            if (c.V0 == 0u) goto L3;
            L2:
            c.A0 = c.S1;
            c.RA = 2149295244u;
            DestroyEntity_bo0(c, m);
            L3:
            c.RA = a.ReadU32(c.SP + 48u);
            c.S3 = a.ReadU32(c.SP + 44u);
            c.S2 = a.ReadU32(c.SP + 40u);
            c.S1 = a.ReadU32(c.SP + 36u);
            c.S0 = a.ReadU32(c.SP + 32u);
            c.SP = c.SP + 56u;
        }

        /// <summary>
        /// Update whose step 0 falls through into the step 1 body in the same call. Step 2 skips
        /// spawning and only steps the existing records; other steps return at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BA4AC(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 32-byte frame saves S0, S1 and RA. S1 holds the entity until the walk at L0
            // reuses it as the constant 4.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            // The step is unsigned: 1 jumps to L20, values below 2 (so only 0) run setup, 2 jumps
            // to L0, and anything else returns.
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = unchecked(((int)c.V1 < 2) ? 1u : 0u);
                goto L20;
            }
            c.V0 = unchecked(((int)c.V1 < 2) ? 1u : 0u);
            if (c.V0 != 0) goto L18;
            c.V0 = 2u;
            if (c.V1 != c.V0) goto L1;
            goto L0;
            L18:
            if (c.V1 != 0u) goto L1;
            c.A0 = 2149056512u;
            c.A0 = unchecked(c.A0 + 1572u);
            c.RA = 2149295372u;
            BO0_InitializeEntity(c, m);
            // Setup clears halfword +84 and calls the routine stored at 2147745792 - 14368 with A0
            // = 4 and A1 = 128. A sign-extended -1 destroys the entity and returns.
            c.A0 = 4u;
            a.WriteU16(c.S1 + 84u, (ushort)(0u));
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14368u);
            c.A1 = 128u;
            c.RA = 2149295400u;
            Dispatcher.Call(c, m, unchecked(c.V0));
            c.V0 = unchecked((uint)((int)c.V0 << 16));
            c.A0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0) goto L2;
            c.V0 = unchecked((uint)((int)c.A0 << 1));
            c.A0 = c.S1;
            c.RA = 2149295428u;
            DestroyEntity_bo0(c, m);
            goto L1;
            L2:
            c.V0 = unchecked((uint)((int)c.A0 << 1));
            c.V0 = unchecked(c.V0 + c.A0);
            c.V0 = unchecked((uint)((int)c.V0 << 2));
            c.V0 = unchecked(c.V0 + c.A0);
            c.V0 = unchecked((uint)((int)c.V0 << 2));
            c.V1 = 2148007936u;
            c.V1 = unchecked(c.V1 + 28652u);
            c.S0 = unchecked(c.V0 + c.V1);
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S1 + 100u, c.A0);
            a.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = (c.V0) | (c.V1);
            if (c.S0 != 0u) goto L11;
            a.WriteU32(c.S1 + 52u, c.V0);
            goto L20;
            L11:
            a.WriteU32(c.S1 + 52u, c.V0);
            // Each record gets 176 at +38 and 8 at +50; the write to +50 replaces its value rather
            // than ORing into it.
            c.V1 = 176u;
            c.V0 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                a.WriteU16(c.S0 + 38u, (ushort)(c.V1));
                a.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                c.S0 = a.ReadU32(c.S0);
            } while (c.S0 != 0);
            L20:
            c.A0 = a.ReadU32(c.S1 + 124u);
            c.RA = 2149295536u;
            BO0_FindFirstUnkPrim(c, m);
            c.S0 = c.V0;
            c.V0 = 2u;
            if (c.S0 == 0u) goto L19;
            a.WriteU8(c.S0 + 7u, (byte)(c.V0));
            c.V0 = 96u;
            a.WriteU8(c.S0 + 4u, (byte)(c.V0));
            a.WriteU8(c.S0 + 5u, (byte)(c.V0));
            c.V0 = 64u;
            a.WriteU8(c.S0 + 6u, (byte)(c.V0));
            a.WriteU8(c.S0 + 16u, (byte)(0u));
            a.WriteU8(c.S0 + 17u, (byte)(0u));
            a.WriteU8(c.S0 + 18u, (byte)(0u));
            c.RA = 2149295588u;
            Random_bo0(c, m);
            c.V0 = unchecked(c.V0 & 255u);
            a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            a.WriteU16(c.S0 + 8u, (ushort)(c.V0));
            c.V0 = 240u;
            a.WriteU16(c.S0 + 10u, (ushort)(c.V0));
            c.RA = 2149295612u;
            Random_bo0(c, m);
            c.V0 = unchecked(c.V0 & 31u);
            c.V0 = unchecked(c.V0 + 288u);
            a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
            c.RA = 2149295628u;
            Random_bo0(c, m);
            c.V0 = unchecked(c.V0 & 15u);
            c.V0 = unchecked(c.V0 + 12u);
            a.WriteU16(c.S0 + 34u, (ushort)(c.V0));
            c.V0 = 4u;
            a.WriteU8(c.S0 + 43u, (byte)(c.V0));
            c.V0 = 49u;
            a.WriteU16(c.S0 + 50u, (ushort)(c.V0));
            L19:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13928u);
            c.V0 = unchecked(c.V0 & 3u);
            if (c.V0 != 0u) goto L0;
            // After BO0_UnkPolyFunc2 runs on the found record, the writes go to the record that
            // its first word points to. That record gets a random 0..255 at +20, and 464 minus the
            // global halfword at 2147942400 + 12434 at +10.
            c.A0 = a.ReadU32(c.S1 + 124u);
            c.A1 = 2u;
            c.RA = 2149295692u;
            BO0_FindFirstUnkPrim2(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) goto L0;
            c.A0 = c.S0;
            c.RA = 2149295712u;
            BO0_UnkPolyFunc2(c, m);
            c.RA = 2149295720u;
            Random_bo0(c, m);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = unchecked(c.V0 & 255u);
            a.WriteU16(c.V1 + 20u, (ushort)(c.V0));
            c.V0 = 464u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12434u);
            c.A0 = a.ReadU32(c.S0);
            c.V0 = unchecked(c.V0 - c.V1);
            a.WriteU16(c.A0 + 10u, (ushort)(c.V0));
            L0:
            c.S0 = a.ReadU32(c.S1 + 124u);
            if (c.S0 == 0u) goto L1;
            c.S1 = 4u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.S0 + 43u);
                if (c.V0 != c.S1) goto L12;
                c.V1 = a.ReadU16(c.S0 + 10u);
                c.A0 = a.ReadU16(c.S0 + 34u);
                c.V0 = a.ReadU16(c.S0 + 22u);
                c.A1 = a.ReadU16(c.S0 + 34u);
                c.V1 = unchecked(c.V1 - c.A0);
                c.V0 = unchecked(c.V0 - c.A1);
                a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                c.V0 = unchecked((uint)((int)c.V0 << 16));
                if ((int)c.V0 >= 0) goto L14;
                a.WriteU16(c.S0 + 10u, (ushort)(c.V1));
                c.V0 = 8u;
                a.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                a.WriteU8(c.S0 + 43u, (byte)(0u));
                goto L12;
                L14:
                a.WriteU16(c.S0 + 10u, (ushort)(c.V1));
                L12:
                c.V0 = a.ReadU8(c.S0 + 43u);
                c.V0 = unchecked(c.V0 & 8u);
                if (c.V0 == 0u) goto L15;
                c.A0 = c.S0;
                c.RA = 2149295868u;
                func_801B8B64(c, m);
                L15:
                c.S0 = a.ReadU32(c.S0);
            } while (c.S0 != 0);
            L1:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Update that uses a 120-byte frame, most of it a scratch copy. Step 0 sets up the list
        /// and falls into the step 1 body; other steps return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BA724(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 120u;
            a.WriteU32(c.SP + 112u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 116u, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == 0u) goto L3;
            if (c.V1 != c.V0) goto L1;
            goto L0;
            L3:
            c.A0 = 2149056512u;
            c.A0 = unchecked(c.A0 + 1572u);
            c.RA = 2149295972u;
            BO0_InitializeEntity(c, m);
            // Calls the same routine slot as func_801BA128 but with A0 = 4; a result of -1
            // destroys the entity.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149295996u;
            Dispatcher.Call(c, m, unchecked(c.V0));
            c.V0 = unchecked((uint)((int)c.V0 << 16));
            c.V1 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = uint.MaxValue;
            if (c.V1 != c.V0) goto L2;
            c.V0 = unchecked((uint)((int)c.V1 << 1));
            c.A0 = c.S0;
            c.RA = 2149296024u;
            DestroyEntity_bo0(c, m);
            goto L1;
            L2:
            c.V0 = unchecked((uint)((int)c.V1 << 1));
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked((uint)((int)c.V0 << 2));
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked((uint)((int)c.V0 << 2));
            a.WriteU32(c.S0 + 100u, c.V1);
            c.V1 = 2148007936u;
            c.V1 = unchecked(c.V1 + 28652u);
            c.T0 = unchecked(c.V0 + c.V1);
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S0 + 124u, c.T0);
            c.V0 = (c.V0) | (c.V1);
            a.WriteU32(c.S0 + 52u, c.V0);
            L0:
            c.T0 = a.ReadU32(c.S0 + 124u);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15492u);
            c.A3 = unchecked(c.SP + 16u);
            c.A2 = unchecked(c.V0 + 4u);
            c.T1 = unchecked(c.V0 + 84u);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.A2);
                c.V1 = a.ReadU32(c.A2 + 4u);
                c.A0 = a.ReadU32(c.A2 + 8u);
                c.A1 = a.ReadU32(c.A2 + 12u);
                a.WriteU32(c.A3, c.V0);
                a.WriteU32(c.A3 + 4u, c.V1);
                a.WriteU32(c.A3 + 8u, c.A0);
                a.WriteU32(c.A3 + 12u, c.A1);
                c.A2 = unchecked(c.A2 + 16u);
                if (c.A2 == c.T1) break;
                c.A3 = unchecked(c.A3 + 16u);
            } while (true);
            // The last 12 bytes, V0+84 to V0+95, go to SP+96 to SP+107. The 92 bytes in total stay
            // below the saved S0 at SP+112.
            c.A3 = unchecked(c.A3 + 16u);
            c.V0 = a.ReadU32(c.A2);
            c.V1 = a.ReadU32(c.A2 + 4u);
            c.A0 = a.ReadU32(c.A2 + 8u);
            a.WriteU32(c.A3, c.V0);
            a.WriteU32(c.A3 + 4u, c.V1);
            a.WriteU32(c.A3 + 8u, c.A0);
            // SP+24 holds the copy of the halfword at V0+12. Zero selects 256 and nonzero selects
            // 260 for the head's halfword at +26.
            c.V0 = unchecked((uint)((short)(a.ReadU16(c.SP + 24u))));
            if (c.V0 != 0u) goto L4;
            c.V1 = 256u;
            goto L5;
            L4:
            c.V1 = 256u;
            c.V1 = 260u;
            L5:
            c.V0 = 255u;
            a.WriteU8(c.T0 + 48u, (byte)(c.V0));
            a.WriteU8(c.T0 + 24u, (byte)(c.V0));
            c.V0 = 240u;
            a.WriteU16(c.T0 + 26u, (ushort)(c.V1));
            a.WriteU8(c.T0 + 36u, (byte)(0u));
            a.WriteU8(c.T0 + 12u, (byte)(0u));
            a.WriteU8(c.T0 + 25u, (byte)(0u));
            a.WriteU8(c.T0 + 13u, (byte)(0u));
            a.WriteU8(c.T0 + 49u, (byte)(c.V0));
            a.WriteU8(c.T0 + 37u, (byte)(c.V0));
            L1:
            c.RA = a.ReadU32(c.SP + 116u);
            c.S0 = a.ReadU32(c.SP + 112u);
            c.SP = c.SP + 120u;
        }
    }
}
