/*
 * Runs update passes over 192 records of 188 bytes starting at 0x800762D8. RNO0_Update_Impl first
 * counts down 32 halfword timers and one word timer. It then goes through every record whose
 * pointer at +40 is nonzero and, based on the flag word at +52, destroys it, skips it or calls
 * that pointer with the record in A0. RNO0_UpdateStageEntities makes a narrower pass over the same
 * records. func_801B7104 takes a record, moves it through a step value and fills a linked chain of
 * nodes from byte and halfword tables; Random_rno0 advances a shared 32-bit seed, and the two
 * public wrappers let a pre-hook run before, or instead of, each recompiled body.
 */
namespace Recompiled
{
    public static partial class SoTN_rno0
    {
        /// <summary>
        /// Takes a record in A0, kept in S0, and branches on the halfword step at +44. Step 0
        /// initialises the record and becomes step 3. Step 2 does nothing. Every other step
        /// rewrites the node chain from the offset row selected by the halfword at +48.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801B7104(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;

    // Reserves 32 bytes and saves S0, S1 and RA at +16, +20 and +24; every path, including the
    // destroy path, ends at the restore at the bottom.
    c.SP = c.SP - 32u;
    a.WriteU32(c.SP + 16u, c.S0);
    c.S0 = c.A0;
    c.V0 = 1u;
    a.WriteU32(c.SP + 24u, c.RA);
    a.WriteU32(c.SP + 20u, c.S1);
    c.V1 = a.ReadU16(c.S0 + 44u);
    // S1 keeps the halfword at +48 for the whole call; it later picks the 24-byte row of the
    // offset table.
    c.S1 = a.ReadU16(c.S0 + 48u);
    // Step 1 goes straight to the shared chain update with V1 still 1.
    if (c.V1 == c.V0)
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    }
    else
    {
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    if (c.V0 != 0u) {
        // The step is read as an unsigned halfword, so here, with the step not 1 and below 2, the
        // value is 0.
        if (c.V1 != 0u) {
            c.V0 = 2u;
            goto L_801B7170;
        }
        c.V0 = 2u;
        // A0 is set to 0x80180AB0 for RNO0_InitializeEntity; afterwards the halfword at +86 is
        // cleared and +36 is set to 158.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 2736;
        c.RA = 0x801B704C;
        RNO0_InitializeEntity(c, m);
        c.A0 = 4u;
        c.V0 = 158u;
        a.WriteU16(c.S0 + 86u, (ushort)0);
        a.WriteU16(c.S0 + 36u, (ushort)c.V0);
        c.V0 = 0x80040000;
        // Calls the function pointer stored at 0x8003C7B8 with A0 = 4 and A1 = 3, then
        // sign-extends the low 16 bits of its V0 result into A2 as a node index.
        c.V0 = a.ReadU32(c.V0 - 14408);
        c.A1 = 3u;
        c.RA = 0x801B7070;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A2 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        // A result of 0xFFFF sign-extends to 0xFFFFFFFF and means no index: the record goes to
        // DestroyEntity_rno0 and the method returns without reaching step 3.
        if (c.A2 != c.V0) {
            c.V0 = c.A2 << 1;
        } else {
            c.V0 = c.A2 << 1;
            c.A0 = c.S0;
            c.RA = 0x801B708C;
            DestroyEntity_rno0(c, m);
            goto L_801B724C;
        }
        // Multiplies the index by 52 using shifts and adds (2n, 3n, 12n, 13n, 52n). Index 2 gives
        // 104, so its first node is 0x80086FEC + 104 = 0x80087054.
        c.V0 = c.V0 + c.A2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A2;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 4060;
        c.V0 = a.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        // The index is saved at +100 so that later calls rebuild the same chain address, and bit
        // 0x800000 is set in the flag word at +52.
        a.WriteU32(c.S0 + 100u, c.A2);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0u) {
            a.WriteU32(c.S0 + 52u, c.V0);
        } else {
            a.WriteU32(c.S0 + 52u, c.V0);
            c.A3 = 15u;
            c.A2 = 62u;
            c.V1 = 2u;
            // Follows the next pointer at node +0 until it is null. Each node gets 15 at +26, 62
            // at +14 and 2 at +50, plus one more than the record's +36 value at +38. It also takes
            // four bytes from the table at 0x80180FDC, writing each one into two node fields.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                a.WriteU16(c.A1 + 26u, (ushort)c.A3);
                a.WriteU16(c.A1 + 14u, (ushort)c.A2);
                c.V0 = a.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                a.WriteU8(c.A1 + 36u, (byte)c.V0);
                a.WriteU8(c.A1 + 12u, (byte)c.V0);
                c.V0 = a.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                a.WriteU8(c.A1 + 48u, (byte)c.V0);
                a.WriteU8(c.A1 + 24u, (byte)c.V0);
                c.V0 = a.ReadU8(c.A0);
                c.A0 = c.A0 + 1u;
                a.WriteU8(c.A1 + 25u, (byte)c.V0);
                a.WriteU8(c.A1 + 13u, (byte)c.V0);
                c.V0 = a.ReadU8(c.A0);
                a.WriteU8(c.A1 + 49u, (byte)c.V0);
                a.WriteU8(c.A1 + 37u, (byte)c.V0);
                c.V0 = a.ReadU16(c.S0 + 36u);
                a.WriteU16(c.A1 + 50u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.A1 + 38u, (ushort)c.V0);
                c.A1 = a.ReadU32(c.A1);
                if (c.A1 == 0u) {
                break;
                }
                // A0 moves four bytes per node: three increments inside the body and this one
                // before the next node, with the matching increment after the loop for the last
                // node.
                c.A0 = c.A0 + 1u;
            } while (true);
            c.A0 = c.A0 + 1u;
        }
        // The step becomes 3 and V1 is reloaded, so the chain update below also runs in this same
        // call.
        c.V0 = 3u;
        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        c.V1 = a.ReadU16(c.S0 + 44u);
    }
    }
    L_801B7170:
    c.V0 = 2u;
    // Step 2 skips the chain update entirely.
    if (c.V1 == c.V0)
    {
        c.V0 = c.S1 << 1;
    }
    else
    {
        // The row address is 0x80180FE8 + 24*(2*S1 + 1). S1 = 0 gives 0x80181000; S1 = 1 gives
        // 0x80181030.
        c.V0 = c.S1 << 1;
        c.V0 = c.V0 + 1u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 3;
        c.V0 = 0x80180000;
        c.V0 = c.V0 + 4072;
        c.A2 = c.V1 + c.V0;
        // The chain start is rebuilt from the index saved at +100, using the same 52-byte stride
        // as initialisation.
        c.A0 = a.ReadU32(c.S0 + 100u);
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.A1 = c.V0 + c.V1;
        // The record's halfwords at +2 and +6 are the bases; table entries are added to them and
        // stored as 16-bit values, which may wrap.
        c.V1 = a.ReadU16(c.S0 + 2u);
        c.A0 = a.ReadU16(c.S0 + 6u);
        if (c.A1 != 0u) {
            // Each node uses four table halfwords, eight bytes. The first two are added to the +2
            // base and stored at +32/+8 and +44/+20. The last two are added to the +6 base and
            // stored at +22/+10 and +46/+34.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.A2);
                c.A2 = c.A2 + 2u;
                c.V0 = c.V1 + c.V0;
                a.WriteU16(c.A1 + 32u, (ushort)c.V0);
                a.WriteU16(c.A1 + 8u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.A2);
                c.A2 = c.A2 + 2u;
                c.V0 = c.V1 + c.V0;
                a.WriteU16(c.A1 + 44u, (ushort)c.V0);
                a.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.A2);
                c.A2 = c.A2 + 2u;
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.A1 + 22u, (ushort)c.V0);
                a.WriteU16(c.A1 + 10u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.A2);
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.A1 + 46u, (ushort)c.V0);
                a.WriteU16(c.A1 + 34u, (ushort)c.V0);
                c.A1 = a.ReadU32(c.A1);
                if (c.A1 == 0u) {
                break;
                }
                c.A2 = c.A2 + 2u;
            } while (true);
            c.A2 = c.A2 + 2u;
        }
    }
    L_801B724C:
    c.RA = a.ReadU32(c.SP + 24u);
    c.S1 = a.ReadU32(c.SP + 20u);
    c.S0 = a.ReadU32(c.SP + 16u);
    c.SP = c.SP + 32u;
        }
        /// <summary>
        /// Advances the seed at 0x800978B8 to seed*0x01010101 + 1 and returns the top byte of the
        /// new seed in V0. Being a leaf, it leaves SP untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void Random_rno0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
{
    ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.V1 = 0x80090000;
    c.V1 = a.ReadU32(c.V1 + 30904);
    // 257*seed is formed as (seed<<8)+seed; adding that value shifted left by 16 gives the
    // 0x01010101 multiple. Seed 1 becomes 0x01010102 and returns 1.
    c.V0 = c.V1 << 8;
    c.V0 = c.V0 + c.V1;
    c.V1 = c.V0 << 16;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 + 1u;
    c.At = 0x80090000;
    a.WriteU32(c.At + 30904, c.V0);
    c.V0 = c.V0 >> 24;
}
        /// <summary>
        /// Runs WidescreenPatch.UpdateWide through PreHook.Run. When Run returns false, the
        /// recompiled body is skipped for this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void RNO0_Update(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
{
    if (!ZalriVel.Runtime.Context.PreHook.Run((System.Func<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory, bool>)WidescreenPatch.UpdateWide, c, m)) {
        return;
    }
    RNO0_Update_Impl(c, m);
}
        /// <summary>
        /// Counts down the timers, then visits each record, checks its flags and either destroys
        /// it, skips it or calls its pointer at +40.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void RNO0_Update_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
{
    ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
    // Reserves 40 bytes and saves S0, S1 and RA at +24, +28 and +32; they are restored after the
    // record loop.
    c.SP = c.SP - 40u;
    c.A0 = 0u;
    c.A2 = 0x801D0000;
    c.A2 = c.A2 + 19276;
    c.A1 = 65535u;
    a.WriteU32(c.SP + 32u, c.RA);
    a.WriteU32(c.SP + 28u, c.S1);
    a.WriteU32(c.SP + 24u, c.S0);
    // Walks the 32 halfwords at 0x801D4B4C. Shifting the index up 16 and arithmetically down 15
    // gives 2*index. Adding 0xFFFF to a nonzero halfword is a 16-bit decrement, and zero stays
    // zero.
    c.V0 = c.A0 << 16;
    do {
    ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V1 = c.V0 + c.A2;
        c.V0 = a.ReadU16(c.V1);
        if (c.V0 == 0u) {
            c.V0 = c.A0 + 1u;
        } else {
            c.V0 = c.A0 + 1u; // delay slot
            c.V0 = a.ReadU16(c.V1);
            c.V0 = c.V0 + c.A1;
            a.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = c.A0 + 1u; // delay slot
        }
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
        if (c.V0 == 0u) {
        break;
        }
        c.V0 = c.A0 << 16;
    } while (true);
    c.V0 = c.A0 << 16;
    c.V1 = 0x80090000;
    c.V1 = c.V1 + 29712;
    // The word at 0x80097410 counts down and stays at zero. When it is decremented to zero, the
    // pointer at 0x8003C7B4 is called with A0 taken from the word at 0x80097414.
    c.V0 = a.ReadU32(c.V1);
    if (c.V0 == 0u) {
        c.V0 = c.V0 - 1u;
    } else {
        c.V0 = c.V0 - 1u; // delay slot
        if (c.V0 != 0u) {
            a.WriteU32(c.V1, c.V0);
        } else {
            a.WriteU32(c.V1, c.V0);
            c.A0 = 0x80090000;
            c.A0 = a.ReadU32(c.A0 + 29716);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 14412);
            c.RA = 0x801B72F8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
    }
    // S1 runs from 0x800762D8 in 188-byte steps while below 0x8007EFD8. S0 is S1+72, so S0-32 is
    // +40, S0-28 is step +44, S0-20 is flags +52, and S0-70 and S0-66 are +2 and +6.
    c.S1 = 0x80070000;
    c.S1 = c.S1 + 25304;
    c.V0 = 0x80080000;
    c.V0 = c.V0 - 4136;
    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
    if (c.V0 == 0u) {
        c.S0 = c.S1 + 72u;
    } else {
        c.S0 = c.S1 + 72u; // in delay
        do {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
            // A record with a null pointer at +40 is left completely unchanged.
            c.V0 = a.ReadU32(c.S0 - 32u);
            if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S0 - 28u);
            // A record at step 0 bypasses every check below and is called directly.
            if (c.V0 != 0u) {
            c.A1 = a.ReadU32(c.S0 - 20u);
            // With flag bit 31 clear, no window check is made; with it set, bit 30 selects the
            // narrow window.
            if ((int)c.A1 >= 0) {
                c.V0 = 0x02000000;
            } else {
                c.V0 = 0x02000000;
                c.V0 = 0x40000000;
                c.V0 = c.A1 & c.V0;
                c.A0 = a.ReadU16(c.S0 - 70u);
                c.V1 = a.ReadU16(c.S0 - 66u);
                if (c.V0 == 0u) {
                    c.V0 = c.A0 + 64u;
                } else {
                    // With bit 30 set, the record is destroyed unless +2, read as signed, is in
                    // -64..320 and +6 is in -64..288. Adding 64 and masking to 16 bits turns each
                    // range into one unsigned compare, so -96 becomes 0xFFE0 and fails.
                    c.V0 = c.A0 + 64u;
                    c.V0 = c.V0 & 65535u;
                    c.V0 = (uint)(c.V0 < 385u ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = c.V1 + 64u;
                        goto L_801B74C4;
                    }
                    c.V0 = c.V1 + 64u;
                    c.V0 = c.V0 & 65535u;
                    c.V0 = (uint)(c.V0 < 353u ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 0x02000000;
                        goto L_801B7494;
                    }
                    c.V0 = 0x02000000; // delay
                    goto L_801B74C4;
                }
                // With bit 30 clear, the wider window applies: -128..384 for +2 and -128..352 for
                // +6. Here -96 becomes 32 and passes.
                c.V0 = c.A0 + 128u;
                c.V0 = c.V0 & 65535u;
                c.V0 = (uint)(c.V0 < 513u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = c.V1 + 128u;
                    goto L_801B74C4;
                }
                c.V0 = c.V1 + 128u;
                c.V0 = c.V0 & 65535u;
                c.V0 = (uint)(c.V0 < 481u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 0x02000000;
                    goto L_801B74C4;
                }
                c.V0 = 0x02000000; // delay
            }
            L_801B7494:
            c.V0 = c.A1 & c.V0;
            if (c.V0 == 0u) {
            c.V0 = c.A1 & 15u;
            goto L_801B74DC;
            }
            c.V0 = c.A1 & 15u; // in delay
            c.V0 = a.ReadU16(c.S0 - 66u);
            c.A0 = 0x80070000;
            c.A0 = a.ReadU16(c.A0 + 12434);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU16(c.V1 + 12456);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 8;
            c.V1 = c.V1 + 128u;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 == 0u) {
                c.V0 = c.A1 & 15u;
                goto L_801B74DC;
            }
            c.V0 = c.A1 & 15u; // in delay
            L_801B74C4:
            c.A0 = c.S1;
            c.RA = 0x801B73F8;
            DestroyEntity_rno0(c, m);
            c.S1 = c.S1 + 188u;
            goto L_801B7538;
            L_801B74DC:
            if (c.V0 == 0u) {
                c.V1 = c.A1 & 1u;
            } else {
                c.V1 = c.A1 & 1u; // delay slot
                c.V0 = a.ReadU8(c.S0 + 1u);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 | c.V1;
                c.V0 = c.V0 << 1;
                c.V1 = a.ReadU32(c.S0 - 20u);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 4200);
                c.V1 = c.V1 - 1u;
                a.WriteU32(c.S0 - 20u, c.V1);
                c.V1 = c.V1 & 15u;
                if (c.V1 != 0u) {
                    a.WriteU16(c.S0 - 50u, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S0 - 50u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 34u);
                    a.WriteU16(c.S0 + 34u, (ushort)0);
                    a.WriteU16(c.S0 - 50u, (ushort)c.V0);
                }
            }
            // Flag 0x20000000 without 0x10000000 skips the call, but keeps the record, while +2 or
            // +6 is outside the narrow window; 0x10000000 removes that check.
            c.V0 = 536870912u;
            c.V0 = c.A1 & c.V0;
            if (c.V0 == 0u) {
                c.V0 = 268435456u;
            } else {
                c.V0 = 268435456u; // delay
                c.V0 = c.A1 & c.V0;
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU16(c.S0 - 70u);
                    c.V0 = c.V0 + 64u;
                    c.V0 = c.V0 & 65535u;
                    c.V0 = (uint)(c.V0 < 385u ? 1 : 0);
                    if (c.V0 == 0u) {
                        goto L_801B7530;
                    }
                    c.V0 = a.ReadU16(c.S0 - 66u);
                    c.V0 = c.V0 + 64u;
                    c.V0 = c.V0 & 65535u;
                    c.V0 = (uint)(c.V0 < 353u ? 1 : 0);
                    if (c.V0 == 0u) {
                        goto L_801B7530;
                    }
                }
            }
            // A nonzero signed halfword at +88 is decremented on each pass, and while it was
            // nonzero only records with flag 0x100000 are called.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 16u);
            if (c.V0 == 0u) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0; // delay
                c.V0 = c.V1 - 1u;
                a.WriteU16(c.S0 + 16u, (ushort)c.V0);
                c.V0 = 1048576u;
                c.V0 = c.A1 & c.V0;
                if (c.V0 == 0u) {
                    goto L_801B7530;
                }
            }
            c.V0 = 0x80090000;
            // When the word at 0x800973FC is nonzero, records with neither 0x2000 nor 0x100 are
            // held back. Those with 0x200 run only when the low two bits of the word at 0x8003C8C4
            // are zero; the rest are skipped.
            c.V0 = a.ReadU32(c.V0 + 29692);
            if (c.V0 == 0u) {
                c.V0 = c.A1 & 8448u;
            } else {
                c.V0 = c.A1 & 8448u; // delay
                if (c.V0 != 0u) {
                    c.V0 = c.A1 & 512u;
                } else {
                    c.V0 = c.A1 & 512u; //delay
                    if (c.V0 == 0u) {
                    goto L_801B7530;
                    }
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 14140);
                    c.V0 = c.V0 & 3u;
                    if (c.V0 != 0u) {
                        goto L_801B7530;
                    }
                }
            }
            }
            c.V0 = a.ReadU32(c.S0 - 32u);
            c.At = 0x80070000;
            // The record address is stored at 0x8006C3B8 before its pointer is called with A0 =
            // S1; afterwards the halfword at +68 and the byte at +72 are cleared.
            a.WriteU32(c.At - 15432, c.S1);
            c.A0 = c.S1;
            c.RA = 0x801B7518;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            a.WriteU16(c.S0 - 4u, (ushort)0);
            a.WriteU8(c.S0, (byte)0);
            }
L_801B7530:
c.S1 = c.S1 + 188u;
L_801B7538:
c.V0 = 0x80080000;
c.V0 = c.V0 - 4136;
c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
if (c.V0 == 0u) {
break;
}
c.S0 = c.S0 + 188u; // delay
} while (true);
c.S0 = c.S0 + 188u; // delay
    }
// Restores the registers saved in the prologue and releases the 40-byte frame.
c.RA = a.ReadU32(c.SP + 32u);
c.S1 = a.ReadU32(c.SP + 28u);
c.S0 = a.ReadU32(c.SP + 24u);
c.SP = c.SP + 40u;
}
        /// <summary>
        /// Walks the same 192 records without timers, destroy, window or hold checks. A step-0
        /// record is always called; any other record is called only when flag 0x10000 is set. The
        /// nibble countdown into +22 uses the 0x80181068 table kept in S2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void RNO0_UpdateStageEntities(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
{
    ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
    c.SP = c.SP - 32u;
    a.WriteU32(c.SP + 20u, c.S1);
    c.S1 = 0x80070000;
    c.S1 = c.S1 + 25304;
    c.V0 = 0x80080000;
    c.V0 = c.V0 - 4136;
    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
    a.WriteU32(c.SP + 28u, c.RA);
    a.WriteU32(c.SP + 24u, c.S2);
    if (c.V0 == 0u) {
        a.WriteU32(c.SP + 16u, c.S0);
    } else {
        c.S2 = 0x80180000;
        c.S2 = c.S2 + 4200;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.S1 + 72u;
        do {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU32(c.S0 - 32u);
            if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S0 - 28u);
            if (c.V0 == 0u) {
            c.V0 = 65536u;
            } else {
            c.V0 = 65536u;
            c.V1 = a.ReadU32(c.S0 - 20u);
            c.V0 = c.V1 & c.V0;
            // Without flag 0x10000, a started record is skipped with no countdown and no call.
            if (c.V0 == 0u) {
                c.V0 = c.V1 & 15u;
                goto L_801B79C0;
            }
            c.V0 = c.V1 & 15u; // in delay
            if (c.V0 != 0u) {
                c.V0 = a.ReadU8(c.S0 + 1u);
                c.V1 = a.ReadU16(c.S0 - 20u);
                c.V0 = c.V0 << 1;
                c.V1 = c.V1 & 1u;
                c.V0 = c.V0 | c.V1;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.S2;
                c.V1 = a.ReadU32(c.S0 - 20u);
                c.V0 = a.ReadU16(c.V0);
                c.V1 = c.V1 - 1u;
                a.WriteU32(c.S0 - 20u, c.V1);
                c.V1 = c.V1 & 15u;
                if (c.V1 != 0u) {
                    a.WriteU16(c.S0 - 50u, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S0 - 50u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 34u);
                    a.WriteU16(c.S0 + 34u, (ushort)0);
                    a.WriteU16(c.S0 - 50u, (ushort)c.V0);
                }
            }
            }
            c.V0 = a.ReadU32(c.S0 - 32u);
            c.At = 0x80070000;
            // The record address is stored at 0x8006C3B8 before the call, as in the other pass,
            // and +68 and +72 are cleared afterwards.
            a.WriteU32(c.At - 15432, c.S1);
            c.A0 = c.S1;
            c.RA = 0x801B761C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            a.WriteU16(c.S0 - 4u, (ushort)0);
            a.WriteU8(c.S0, (byte)0);
        }
        L_801B79C0:
        c.S1 = c.S1 + 188u;
        c.V0 = 0x80080000;
        c.V0 = c.V0 - 4136;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if (c.V0 == 0u) {
        break;
        }
        c.S0 = c.S0 + 188u;
    } while (true);
    c.S0 = c.S0 + 188u; // delay
    }
    // Restores RA, S2, S1 and S0 saved in the prologue and releases the 32-byte frame.
    c.RA = a.ReadU32(c.SP + 28u);
    c.S2 = a.ReadU32(c.SP + 24u);
    c.S1 = a.ReadU32(c.SP + 20u);
    c.S0 = a.ReadU32(c.SP + 16u);
    c.SP = c.SP + 32u;
}
        /// <summary>
        /// Runs WidescreenPatch.HitDetectionWide through PreHook.Run; RNO0_HitDetection_Impl runs
        /// only when Run returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void RNO0_HitDetection(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
{
    if (!ZalriVel.Runtime.Context.PreHook.Run((System.Func<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory, bool>)WidescreenPatch.HitDetectionWide, c, m)) {
        return;
    }
    RNO0_HitDetection_Impl(c, m);
}
    }
}
