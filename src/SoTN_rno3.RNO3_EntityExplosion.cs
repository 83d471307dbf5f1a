/*
 * Three entity routines that run on an emulated register set (CpuContext) and memory, following
 * one calling convention: the entity pointer arrives in A0 and is held in S0, arguments go in
 * A0–A3, results come back in V0, RA is set before each call, and saved registers live in a stack
 * frame in emulated memory. RNO3_EntityExplosion sets an entity up from halfword +48 on its first
 * call and afterwards moves and animates it until it removes itself. RNO3_EntityEquipItemDrop is a
 * step machine on halfword +44, chosen through a table of code addresses. It calls RNO3_BlinkItem
 * each time to refill a 52-byte record picked by the word at +100.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
namespace Recompiled;
public static partial class SoTN_rno3 {
    /// <summary>
    /// Entity pointer in A0. A zero step (halfword +44) means first call: set up and return. Any
    /// other step means one update per call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_EntityExplosion(CpuContext c, IMemory m) {
        PSMemory b = (PSMemory)m;
        // A 24-byte frame holds only S0 and RA, which are restored at the end on both paths.
        c.SP = c.SP - 24u;
        b.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        b.WriteU32(c.SP + 20u, c.RA);
        c.V0 = (uint)b.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u) {
            c.A0 = 2149056512u;
            unchecked { c.A0 = (uint)((int)c.A0 + 2276);}
            c.RA = 2149291404u;
            // RNO3_InitializeEntity gets a fixed data address in A0. The fields written after the
            // call follow it, so they replace whatever the initializer put there.
            RNO3_InitializeEntity(c, m);
            c.V0 = 2u;
            b.WriteU16(c.S0 + 84u, (ushort)(c.V0));
            c.V0 = (uint)b.ReadU16(c.S0 + 48u);
            c.V1 = 48u;
            b.WriteU16(c.S0 + 80u, 0);
            b.WriteU16(c.S0 + 82u, 0);
            // Bits 4–7 of the +48 parameter select the variant. On zero, byte +24 is 48. On
            // nonzero, byte +24 ends as 16 (the 48 store is overwritten) and halfword +22 gets a
            // fixed value.
            c.V0 &= 240u;
            if (c.V0 == 0u) {
                b.WriteU8(c.S0 + 24u, (byte)(c.V1));
            } else {
                b.WriteU8(c.S0 + 24u, (byte)(c.V1));
                c.V0 = 33173u;
                b.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                c.V0 = 16u;
                b.WriteU8(c.S0 + 24u, (byte)(c.V0));
            }
            c.V0 = (uint)b.ReadU16(c.S0 + 48u);
            // Bits 8–15 of +48 are copied into halfword +36 only when nonzero. For example, +48 =
            // 0x0312 stores 3. A zero high byte leaves +36 as the initializer left it.
            c.V0 &= 65280u;
            if (c.V0 == 0u) {
                c.V0 = (uint)(c.V0 >> 8);
            } else {
                c.V0 = (uint)(c.V0 >> 8);
                b.WriteU16(c.S0 + 36u, (ushort)(c.V0));
            }
            c.V0 = (uint)b.ReadU16(c.S0 + 48u);
            // Halfword +48 keeps only its low 4 bits, so it becomes an index of 0–15. Later calls
            // use it again in the update branch.
            c.V0 &= 15u;
            b.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            c.V0 = (uint)b.ReadU16(c.S0 + 48u);
            // The index times 4 selects a word in a table at base+6528, which is stored at +12.
            // With index 2, the read is at base+6536.
            c.V0 = (uint)(c.V0 << 2);
            c.At = 2149056512u;
            c.At += c.V0;
            c.V0 = (uint)b.ReadU32(c.At + 6528);
            b.WriteU32(c.S0 + 12u, (uint)(c.V0));
        } else {
            // Update: the word at +12 is added to the word at +4 on every call.
            c.V0 = (uint)b.ReadU32(c.S0 + 4u);
            c.A0 = (uint)b.ReadU32(c.S0 + 12u);
            c.V1 = (uint)b.ReadU16(c.S0 + 48u);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V1 = (uint)(c.V1 << 2);
            b.WriteU32(c.S0 + 4u, (uint)(c.V0));
            c.At = 2149056512u;
            c.At += c.V1;
            // The same 4-bit index selects the animation data from a second table at base+6700.
            // The entity goes in A1.
            c.A0 = (uint)b.ReadU32(c.At + 6700);
            c.A1 = c.S0;
            c.RA = 2149291572u;
            RNO3_AnimateEntity(c, m);
            // A zero result in V0 from RNO3_AnimateEntity leads to a dispatched call with the
            // entity in A0. RNO3_EntityEquipItemDrop uses the same call target to end its entity.
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 2149291588u;
                Dispatcher.Call(c, m, 2149282504u);
            }
        }
        c.RA = (uint)b.ReadU32(c.SP + 20u);
        c.S0 = (uint)b.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
    /// <summary>
    /// A0 is the entity and A1 a counter; only bit 1 of A1 is used. The routine writes into the
    /// 52-byte record indexed by the word at +100 and makes no calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_BlinkItem(CpuContext c, IMemory m) {
        PSMemory b = (PSMemory)m;
        // Halfword +2 gives a low/high pair 7 below and 7 above it. The stores are 16-bit, so a
        // value of 3 gives 0xFFFC for the low edge.
        c.A2 = (uint)b.ReadU16(c.A0 + 2u);
        c.V1 = (uint)b.ReadU32(c.A0 + 100);
        c.A3 = c.A2 - 7u;
        c.A2 = c.A2 + 7u;
        // Computes index × 52 with shifts and adds: v*3, then *12, then *13, then *52. Index 3
        // gives offset 156 from the fixed base.
        c.V0 = (uint)(c.V1 << 1);
        c.V0 += c.V1;
        c.V0 = (uint)(c.V0 << 2);
        c.V0 += c.V1;
        c.V0 = (uint)(c.V0 << 2);
        c.V1 = 2148007936u;
        unchecked { c.V1 = (uint)((int)c.V1 + 28652);}
        c.T0 = c.V0 + c.V1;
        // The low value goes to offsets 8 and 32 and the high value to 20 and 44. The pair from +6
        // follows the same pattern at offsets 10/22 and 34/46.
        b.WriteU16(c.T0 + 32u, (ushort)(c.A3));
        b.WriteU16(c.T0 + 8u, (ushort)(c.A3));
        b.WriteU16(c.T0 + 44u, (ushort)(c.A2));
        b.WriteU16(c.T0 + 20u, (ushort)(c.A2));
        c.V0 = (uint)b.ReadU16(c.A0 + 6u);
        c.A1 &= 2u;
        c.V1 = c.V0 - 7u;
        c.V0 = c.V0 + 7u;
        b.WriteU16(c.T0 + 22u, (ushort)(c.V1));
        b.WriteU16(c.T0 + 10u, (ushort)(c.V1));
        b.WriteU16(c.T0 + 46u, (ushort)(c.V0));
        // A set bit 1 in A1 gives 255, a clear one 128. Because the caller passes a countdown, the
        // value switches every two counts. For example, counts 6 and 7 give 255, and 4 and 5 give
        // 128.
        if (c.A1 == 0u) {
            b.WriteU16(c.T0 + 34u, (ushort)(c.V0));
            goto L0;
        }
        b.WriteU16(c.T0 + 34u, (ushort)(c.V0));
        c.V0 = 255u;
        goto L1;
        L0:
        c.V0 = 128u;
        L1:
        b.WriteU8(c.T0 + 42u, (byte)(c.V0));
        b.WriteU8(c.T0 + 30u, (byte)(c.V0));
        b.WriteU8(c.T0 + 18u, (byte)(c.V0));
        b.WriteU8(c.T0 + 6u, (byte)(c.V0));
        b.WriteU8(c.T0 + 41u, (byte)(c.V0));
        b.WriteU8(c.T0 + 29u, (byte)(c.V0));
        b.WriteU8(c.T0 + 17u, (byte)(c.V0));
        b.WriteU8(c.T0 + 5u, (byte)(c.V0));
        b.WriteU8(c.T0 + 40u, (byte)(c.V0));
        b.WriteU8(c.T0 + 28u, (byte)(c.V0));
        b.WriteU8(c.T0 + 16u, (byte)(c.V0));
        b.WriteU8(c.T0 + 4u, (byte)(c.V0));
    }
    /// <summary>
    /// The step at halfword +44 chooses one handler per call. Bits 0–14 of +48 are kept in S2 as an
    /// index, where values below 169 and values from 169 up use two different tables. Halfword +124
    /// is a countdown passed on to RNO3_BlinkItem. Byte +128 is a timer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_EntityEquipItemDrop(CpuContext c, IMemory m) {
        PSMemory b = (PSMemory)m;
        c.SP = c.SP - 96u;
        b.WriteU32(c.SP + 64u, c.S0);
        c.S0 = c.A0;
        b.WriteU32(c.SP + 88u, c.RA);
        b.WriteU32(c.SP + 84u, c.S5);
        b.WriteU32(c.SP + 80u, c.S4);
        b.WriteU32(c.SP + 76u, c.S3);
        b.WriteU32(c.SP + 72u, c.S2);
        b.WriteU32(c.SP + 68u, c.S1);
        c.V1 = (uint)b.ReadU16(c.S0 + 48u);
        c.V0 = (uint)b.ReadU16(c.S0 + 44u);
        // The unsigned test catches steps 2, 3 and 4 in one compare. If byte +72 is nonzero in
        // those steps, the entity jumps to step 5.
        c.V0 = c.V0 - 2u;
        c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
        if (c.V0 == 0u) {
            c.S2 = c.V1 & 32767u;
            goto L0;
        }
        c.S2 = c.V1 & 32767u;
        c.V0 = (uint)b.ReadU8(c.S0 + 72u);
        if (c.V0 == 0u) {
            c.V0 = 5u;
            goto L0;
        }
        c.V0 = 5u;
        b.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        L0:
        c.V1 = (uint)b.ReadU16(c.S0 + 44u);
        // Step 6 or higher skips every handler and goes straight to the blink stage. Below 6, a
        // code address is read from a table at step*4+36. Each known address maps to a label. An
        // unknown address is called through the dispatcher and the routine returns from there.
        c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = (uint)(c.V1 << 2);
            goto L2;
        }
        c.V0 = (uint)(c.V1 << 2);
        c.At = 2149253120u;
        c.At += c.V0;
        c.V0 = (uint)b.ReadU32(c.At + 36);
        switch (c.V0) {
            case 2149291900u:
                goto L3;
            case 2149291988u:
                goto L4;
            case 2149292540u:
                goto L8;
            case 2149292768u:
                goto L10;
            case 2149292876u:
                goto L13;
            case 2149292988u:
                goto L14;
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
        }
        L3:
        c.V0 = 2147745792u;
        c.V0 = (uint)b.ReadU32(c.V0 - 13920);
        // A zero global word means a plain start: initialize, clear the countdown and show the
        // item. Otherwise the entity is set up again and handed to RNO3_EntityPrizeDrop, skipping
        // the blink stage.
        if (c.V0 == 0u) {
            c.A0 = 0u;
            goto L5;
        }
        c.A0 = 0u;
        c.V0 = 2149318656u;
        unchecked { c.V0 = (uint)((int)c.V0 - 29464);}
        b.WriteU32(c.S0 + 40u, (uint)(c.V0));
        c.V0 = 3u;
        b.WriteU16(c.S0 + 48u, 0);
        b.WriteU16(c.S0 + 38u, (ushort)(c.V0));
        c.RA = 2149291948u;
        Dispatcher.Call(c, m, 2149285640u);
        c.A0 = c.S0;
        c.RA = 2149291956u;
        RNO3_EntityPrizeDrop(c, m);
        goto L18;
        L4:
        c.A2 = c.SP + 16u;
        c.A0 = (uint)(short)b.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)b.ReadU16(c.S0 + 6u);
        c.V0 = 2147745792u;
        c.V0 = (uint)b.ReadU32(c.V0 - 14404);
        c.A3 = 0u;
        c.RA = 2149292020u;
        // Calls a function pointer with the signed +2/+6 values, a 0 in A3, and a result buffer at
        // SP+16. If any of the low 3 bits of the first result word are set, the entity is removed.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)b.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 7u;
        if (c.V0 != 0u) {
            c.S1 = 0u;
            goto L15;
        }
        c.S1 = 0u;
        c.S5 = 2149384192u;
        unchecked { c.S5 = (uint)((int)c.S5 - 23316);}
        c.V0 = (uint)(c.S1 << 16);
        // Searches a 32-entry halfword table at S5 for the first zero entry. The index is
        // sign-extended from 16 bits and doubled by the >>15. S4 ends below 32 only if a free slot
        // was found.
        while(true) {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 += c.S5;
            c.V0 = (uint)b.ReadU16(c.V0);
            if (c.V0 == 0u) {
                c.V0 = c.S1 + 1u;
                goto after_9;
            }
            c.V0 = c.S1 + 1u;
            c.S1 = c.V0;
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 == 0u) break;
            c.V0 = (uint)(c.S1 << 16);
        }
        c.V0 = (uint)(c.S1 << 16);
        after_9:
        c.V0 = (uint)(c.S1 << 16);
        c.S4 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = (uint)(short)b.ReadU16(c.S0 + 148u);
            if (c.V0 == 0u) {
                c.A0 = c.V0;
            } else {
                // A nonzero signed +148 value n marks bit (n-1)&7 in byte (n-1)>>3 of a global bit
                // array. For n = 10, that sets bit 1 of byte 1.
                c.A0 = c.V0;
                c.A0 = c.A0 - 1u;
                c.A1 = (uint)(c.A0 << 16);
                c.A1 = (uint)((int)c.A1 >> 19);
                c.A0 &= 7u;
                c.V0 = 1u;
                c.At = 2147745792u;
                c.At += c.A1;
                c.V1 = (uint)b.ReadU8(c.At - 16484);
                c.V0 = (uint)(c.V0 << ((int)c.A0 & 31));
                c.V1 |= c.V0;
                c.At = 2147745792u;
                c.At += c.A1;
                b.WriteU8(c.At - 16484, (byte)(c.V1));
            }
            c.A0 = 4u;
            c.V0 = 2147745792u;
            // A function pointer called with A0=4 and A1=1 returns a record index. If it is -1
            // after sign extension, the entity is removed, as it is when no free slot exists.
            c.V0 = (uint)b.ReadU32(c.V0 - 14408);
            c.A1 = 1u;
            c.RA = 2149292212u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S3 != c.V0) {
                c.V1 = 8388608u;
                goto L16;
            }
            c.V1 = 8388608u;
        }
        c.A0 = c.S0;
        c.RA = 2149292240u;
        Dispatcher.Call(c, m, 2149282504u);
        goto L18;
        L5:
        c.A0 = 2149056512u;
        unchecked { c.A0 = (uint)((int)c.A0 + 2264);}
        c.RA = 2149291980u;
        RNO3_InitializeEntity(c, m);
        b.WriteU16(c.S0 + 124u, 0);
        goto L2;
        L16:
        c.V0 = (uint)b.ReadU32(c.S0 + 52u);
        // The returned index is stored at +100 for RNO3_BlinkItem. Bit 23 is set in the word at
        // +52, and the claimed slot entry becomes 480. While nonzero, that marks the slot as used
        // for the scan above.
        b.WriteU32(c.S0 + 100u, (uint)(c.S3));
        c.V0 |= c.V1;
        b.WriteU32(c.S0 + 52u, (uint)(c.V0));
        c.V0 = (uint)(c.S4 << 1);
        c.V0 += c.S5;
        c.V1 = 480u;
        b.WriteU16(c.V0, (ushort)(c.V1));
        c.V1 = c.S2 & 65535u;
        // Below 169, S2 selects a 52-byte record and reads halfwords +44/+46. From 169 up, S2-169
        // selects a 32-byte record and reads +24/+26. S2 = 170 gives record 1 at offset 32.
        c.V0 = (uint)(c.V1 < 169 ? 1 : 0);
        if (c.V0 == 0u) {
            b.WriteU16(c.S0 + 140u, (ushort)(c.S1));
            goto L19;
        }
        b.WriteU16(c.S0 + 140u, (ushort)(c.S1));
        c.V0 = (uint)(c.V1 << 1);
        c.V0 += c.V1;
        c.V0 = (uint)(c.V0 << 2);
        c.V0 += c.V1;
        c.V1 = 2147745792u;
        c.V1 = (uint)b.ReadU32(c.V1 - 14288);
        c.V0 = (uint)(c.V0 << 2);
        c.V0 += c.V1;
        c.A0 = (uint)b.ReadU16(c.V0 + 44);
        c.A1 = (uint)b.ReadU16(c.V0 + 46);
        goto L20;
        L19:
        c.S2 = c.S2 - 169u;
        c.V0 = c.S2 & 65535u;
        c.V1 = 2147745792u;
        c.V1 = (uint)b.ReadU32(c.V1 - 14284);
        c.V0 = (uint)(c.V0 << 5);
        c.V0 += c.V1;
        c.A0 = (uint)b.ReadU16(c.V0 + 24);
        c.A1 = (uint)b.ReadU16(c.V0 + 26);
        L20:
        c.V0 = 2147745792u;
        c.V0 = (uint)b.ReadU32(c.V0 - 14292);
        // The pair read above and the slot index in A2 are passed to another function-pointer
        // call.
        c.A2 = c.S4;
        c.RA = 2149292396u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(c.S3 << 1);
        c.V0 += c.S3;
        c.V0 = (uint)(c.V0 << 2);
        c.V0 += c.S3;
        c.V0 = (uint)(c.V0 << 2);
        c.V1 = 2148007936u;
        unchecked { c.V1 = (uint)((int)c.V1 + 28652);}
        c.A3 = c.V0 + c.V1;
        c.V1 = c.S1;
        // Record fields are derived from the slot number S1. For S1 = 10, the 3-bit part gives 32,
        // so bytes 12/36 get 33 and bytes 24/48 get 47. Bits 3–4 give 16, so bytes 13/25 get 145
        // and bytes 37/49 get 159. Halfword +14 becomes 474.
        c.A0 = c.V1 & 7u;
        c.A0 = (uint)(c.A0 << 4);
        c.A1 = c.A0 | 1u;
        c.A0 = c.A0 | 15u;
        c.V1 &= 24u;
        c.V1 = (uint)(c.V1 << 1);
        c.A2 = c.V1 | 129u;
        c.V1 |= 143u;
        c.V0 = 26u;
        b.WriteU16(c.A3 + 26u, (ushort)(c.V0));
        c.V0 = c.S1 + 464u;
        b.WriteU8(c.A3 + 49u, (byte)(c.V1));
        b.WriteU8(c.A3 + 37u, (byte)(c.V1));
        c.V1 = 128u;
        b.WriteU16(c.A3 + 14u, (ushort)(c.V0));
        c.V0 = 6u;
        b.WriteU8(c.A3 + 36u, (byte)(c.A1));
        b.WriteU8(c.A3 + 12u, (byte)(c.A1));
        b.WriteU8(c.A3 + 48u, (byte)(c.A0));
        b.WriteU8(c.A3 + 24u, (byte)(c.A0));
        b.WriteU8(c.A3 + 25u, (byte)(c.A2));
        b.WriteU8(c.A3 + 13u, (byte)(c.A2));
        b.WriteU16(c.A3 + 38u, (ushort)(c.V1));
        b.WriteU16(c.A3 + 50u, (ushort)(c.V0));
        c.V0 = (uint)b.ReadU16(c.S0 + 44u);
        // The countdown starts at 128, and the step advances through L9.
        b.WriteU16(c.S0 + 124u, (ushort)(c.V1));
        goto L9;
        L8:
        c.V0 = (uint)b.ReadU32(c.S0 + 12u);
        // Only while the word at +12 is negative is the probe run 7 units above +6. If it reports
        // bits in mask 5, the word at +12 is cleared.
        if ((int)c.V0 >= 0) {
            c.A2 = c.SP + 16u;
            goto L21;
        }
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (uint)(short)b.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)b.ReadU16(c.S0 + 6u);
        c.V0 = 2147745792u;
        c.V0 = (uint)b.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 - 7u;
        c.RA = 2149292588u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)b.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 != 0u) {
            b.WriteU32(c.S0 + 12u, (uint)(0u));
        }
        L21:
        c.RA = 2149292620u;
        func_801B767C(c, m);
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (uint)(short)b.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)b.ReadU16(c.S0 + 6u);
        c.V0 = 2147745792u;
        c.V0 = (uint)b.ReadU32(c.V0 - 14404);
        // A second probe runs 7 units below +6. When the mask-5 bits are set and +12 is positive,
        // the motion words are cleared, timer +128 is set to 240, and +6 is moved by the halfword
        // at SP+40 (buffer offset 24). Then the step advances.
        c.A1 = c.A1 + 7u;
        c.RA = 2149292656u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)b.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 != 0u) {
            c.V0 = (uint)b.ReadU32(c.S0 + 12u);
            if ((int)c.V0 <= 0) {
                c.V0 = 240u;
                goto L23;
            }
            c.V0 = 240u;
            b.WriteU32(c.S0 + 8u, (uint)(0u));
            b.WriteU32(c.S0 + 12u, (uint)(0u));
            c.A0 = (uint)b.ReadU16(c.SP + 40u);
            c.V1 = (uint)b.ReadU16(c.S0 + 44u);
            b.WriteU8(c.S0 + 128u, (byte)(c.V0));
            c.V0 = (uint)b.ReadU16(c.S0 + 6u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 + c.A0;
            b.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            b.WriteU16(c.S0 + 44u, (ushort)(c.V1));
            goto L11;
        }
        L23:
        c.RA = 2149292744u;
        // RNO3_FallEntity runs when the entity does not land on this call. Both paths then call
        // RNO3_CheckFieldCollision.
        RNO3_FallEntity(c, m);
        L11:
        c.A0 = 2149056512u;
        unchecked { c.A0 = (uint)((int)c.A0 + 6516);}
        c.A1 = 2u;
        c.RA = 2149292760u;
        RNO3_CheckFieldCollision(c, m);
        goto L2;
        L10:
        c.A0 = 1u;
        c.RA = 2149292776u;
        RNO3_PrizeDropFall2(c, m);
        c.V0 = (uint)b.ReadU16(c.S0 + 48u);
        // With bit 15 of +48 set, the timer is never counted; each call writes 16 into this
        // entity's slot entry (index +140). Otherwise the timer counts down, and at zero it is
        // reloaded with 80 and the step advances.
        c.V0 = c.V0 & 32768u;
        if (c.V0 != 0u) {
            c.V1 = 16u;
            goto L24;
        }
        c.V1 = 16u;
        c.V0 = (uint)b.ReadU8(c.S0 + 128u);
        c.V0 = c.V0 - 1u;
        b.WriteU8(c.S0 + 128u, (byte)(c.V0));
        c.V0 &= 255u;
        if (c.V0 != 0u) {
            c.V1 = 80u;
            goto L2;
        }
        c.V1 = 80u;
        c.V0 = (uint)b.ReadU16(c.S0 + 44u);
        b.WriteU8(c.S0 + 128u, (byte)(c.V1));
        L9:
        c.V0 = c.V0 + 1u;
        b.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        goto L2;
        L24:
        c.V0 = (uint)(short)b.ReadU16(c.S0 + 140u);
        c.V0 = (uint)(c.V0 << 1);
        c.At = 2149384192u;
        c.At += c.V0;
        b.WriteU16(c.At - 23316, (ushort)(c.V1));
        goto L2;
        L13:
        c.A0 = 1u;
        c.RA = 2149292884u;
        RNO3_PrizeDropFall2(c, m);
        c.V0 = (uint)b.ReadU8(c.S0 + 128u);
        // Adding 255 decrements the 8-bit timer with wraparound. A0 keeps the unmasked sum, whose
        // bit 1 matches bit 1 of the new timer. The record's halfword +50 alternates between 8 and
        // 2 every two calls, and a zero timer removes the entity.
        c.A0 = c.V0 + 255u;
        c.V0 = c.A0;
        b.WriteU8(c.S0 + 128u, (byte)(c.V0));
        c.V0 &= 255u;
        if (c.V0 == 0u) goto L15;
        c.V1 = (uint)b.ReadU32(c.S0 + 100u);
        c.V0 = (uint)(c.V1 << 1);
        c.V0 += c.V1;
        c.V0 = (uint)(c.V0 << 2);
        c.V0 += c.V1;
        c.V0 = (uint)(c.V0 << 2);
        c.V1 = 2148007936u;
        unchecked { c.V1 = (uint)((int)c.V1 + 28652);}
        c.A3 = c.V0 + c.V1;
        c.V0 = c.A0 & 2u;
        if (c.V0 == 0u) {
            c.V0 = 8u;
            goto L25;
        }
        c.V0 = 8u;
        b.WriteU16(c.A3 + 50u, (ushort)(c.V0));
        goto L2;
        L25:
        c.V0 = 2u;
        b.WriteU16(c.A3 + 50u, (ushort)(c.V0));
        goto L2;
        L14:
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29712u;
        // A nonzero global word is passed through a function-pointer call using the word just
        // after it, then cleared. After that, a function pointer is called with a fixed argument
        // of 1660.
        c.V0 = (uint)b.ReadU32(c.S1);
        if (c.V0 != 0u) {
            c.A0 = 2148073472u;
            c.A0 = (uint)b.ReadU32(c.A0 + 29716);
            c.V0 = 2147745792u;
            c.V0 = (uint)b.ReadU32(c.V0 - 14412);
            c.RA = 2149293040u;
            Dispatcher.Call(c, m, c.V0);
            b.WriteU32(c.S1, (uint)(0u));
        }
        c.V0 = 2147745792u;
        c.V0 = (uint)b.ReadU32(c.V0 - 14372);
        c.A0 = 1660u;
        c.RA = 2149293064u;
        Dispatcher.Call(c, m, c.V0);
        // The same 169 split chooses the table. A1 is 0 for the first table and 2 for the second,
        // with the index in A0. The record's first word goes to RNO3_BottomCornerText before the
        // entity is removed.
        c.A0 = c.S2 & 65535u;
        c.V0 = (uint)(c.A0 < 169 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = (uint)(c.A0 << 1);
            goto L26;
        }
        c.V0 = (uint)(c.A0 << 1);
        c.A1 = 0u;
        c.V0 += c.A0;
        c.V0 = (uint)(c.V0 << 2);
        c.V0 += c.A0;
        c.V1 = 2147745792u;
        c.V1 = (uint)b.ReadU32(c.V1 - 14288);
        c.V0 = (uint)(c.V0 << 2);
        goto L27;
        L26:
        c.S2 = c.S2 - 169u;
        c.A0 = c.S2 & 65535u;
        c.A1 = 2u;
        c.V1 = 2147745792u;
        c.V1 = (uint)b.ReadU32(c.V1 - 14284);
        c.V0 = (uint)(c.A0 << 5);
        L27:
        c.V0 += c.V1;
        c.V1 = 2147745792u;
        c.V1 = (uint)b.ReadU32(c.V1 - 14260);
        c.S1 = (uint)b.ReadU32(c.V0);
        c.RA = 2149293160u;
        Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 1u;
        c.RA = 2149293172u;
        RNO3_BottomCornerText(c, m);
        L15:
        c.A0 = c.S0;
        c.RA = 2149293180u;
        Dispatcher.Call(c, m, 2149282504u);
        L2:
        c.V0 = (uint)b.ReadU16(c.S0 + 44u);
        // Steps 0 and 1 skip the blink. From step 2 on, the countdown at +124 drops by one per
        // call, stopping at 0, and RNO3_BlinkItem gets the new value.
        c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = (uint)b.ReadU16(c.S0 + 124u);
            if (c.V0 != 0u) {
                c.V0 = (uint)b.ReadU16(c.S0 + 124u);
                c.V0 = c.V0 - 1u;
                b.WriteU16(c.S0 + 124u, (ushort)(c.V0));
            }
            c.A1 = (uint)b.ReadU16(c.S0 + 124u);
            c.A0 = c.S0;
            c.RA = 2149293244u;
            RNO3_BlinkItem(c, m);
        }
        L18:
        c.RA = (uint)b.ReadU32(c.SP + 88u);
        c.S5 = (uint)b.ReadU32(c.SP + 84u);
        c.S4 = (uint)b.ReadU32(c.SP + 80u);
        c.S3 = (uint)b.ReadU32(c.SP + 76u);
        c.S2 = (uint)b.ReadU32(c.SP + 72u);
        c.S1 = (uint)b.ReadU32(c.SP + 68u);
        c.S0 = (uint)b.ReadU32(c.SP + 64u);
        c.SP = c.SP + 96u;
    }
}
