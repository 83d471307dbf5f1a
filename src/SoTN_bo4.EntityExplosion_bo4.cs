/*
 * Runs per-frame updates for entities on a CpuContext register set and a PSMemory image. A0 points
 * at the entity, and its fields are read and written at fixed byte offsets. EntityExplosion_bo4
 * and EntityEquipItemDrop_bo4 branch on the halfword at +44: the explosion code sets up when it is
 * zero and otherwise moves and animates, while the item code picks a case from a jump table at
 * that index. Both can pass the entity to the routine at 0x801B9DD4, and the item code calls
 * BlinkItem_bo4 once +44 is 2 or more. Callees take A0–A3 and return in V0, and both entity
 * methods save RA and the S registers they use in their own stack frame, restoring them before the
 * normal return.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo4 {
    /// <summary>
    /// A0 is the entity. When the halfword at +44 is zero, the first branch fills fields from +48
    /// and from tables. Otherwise the second branch moves the entity and animates it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosion_bo4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // The 24-byte frame holds S0 at +16 and RA at +20, and both branches reach the restore at
        // the end.
        c.SP -= 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        // S0 keeps the entity pointer because A0 is overwritten for every call.
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, c.RA);
        c.V0 = a.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u) {
            // InitializeEntity_bo4 gets the address 0x80180000 + 956 = 0x801803BC.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 956u;
            c.RA = 0x801BC098;
            InitializeEntity_bo4(c, m);
            c.V0 = 2u;
            a.WriteU16(c.S0 + 84u, (ushort)c.V0);
            // The low byte of +48 picks what goes into +24. If bits 4–7 are clear, +24 gets 48
            // (V1). Otherwise +22 gets 33173 and +24 ends as 16, because the 48 written first is
            // overwritten.
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V1 = 48u;
            a.WriteU16(c.S0 + 80u, (ushort)0);
            a.WriteU16(c.S0 + 82u, (ushort)0);
            c.V0 = c.V0 & 240u;
            if (c.V0 == 0u) {
                a.WriteU8(c.S0 + 24u, (byte)c.V1);
            } else {
                a.WriteU8(c.S0 + 24u, (byte)c.V1);
                c.V0 = 33173u;
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 16u;
                a.WriteU8(c.S0 + 24u, (byte)c.V0);
            }
            c.V0 = a.ReadU16(c.S0 + 48u);
            // Bits 8–15 of +48 are copied to +36 only when they are nonzero. For example, 0x0305
            // stores 3 at +36 and leaves +36 untouched for 0x0005.
            c.V0 = c.V0 & 65280u;
            if (c.V0 != 0u) {
                c.V0 = c.V0 >> 8;
                a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            // After this masking, +48 keeps only bits 0–3, so it is 0–15. That value, times 4,
            // indexes a word table at 0x80180000 + 3812; for example, 5 reads 0x80180000 + 20 +
            // 3812, and the word read is stored at +12.
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 15u;
            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 3812u);
            a.WriteU32(c.S0 + 12u, c.V0);
        } else {
            // The word at +12 is added to the word at +4 each frame, so the value set up in the
            // first branch acts as a per-frame step.
            c.V0 = a.ReadU32(c.S0 + 4u);
            c.A0 = a.ReadU32(c.S0 + 12u);
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 2;
            a.WriteU32(c.S0 + 4u, c.V0);
            // The same +48 index (times 4) picks a word from a second table at 0x80180000 + 3984.
            // It goes to AnimateEntity_bo4 as A0, with the entity as A1.
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.A0 = a.ReadU32(c.At + 3984u);
            c.A1 = c.S0;
            c.RA = 0x801BC140;
            AnimateEntity_bo4(c, m);
            // Only a zero result from AnimateEntity_bo4 hands the entity to 0x801B9DD4, with the
            // entity as A0.
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 0x801BC150;
                Dispatcher.Call(c, m, 0x801B9DD4);
            }
        }
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
    
    /// <summary>
    /// A leaf routine that takes an entity in A0 and a count in A1. It writes into one 52-byte
    /// record at 0x80080000 + 28652, chosen by the entity's word at +100. It uses no stack and
    /// calls nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlinkItem_bo4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // From the halfwords at +2 and +6 it forms a 14-unit square. Pairs (+8,+10), (+20,+22),
        // (+32,+34) and (+44,+46) get (h2−7,h6−7), (h2+7,h6−7), (h2−7,h6+7) and (h2+7,h6+7).
        c.A2 = a.ReadU16(c.A0 + 2u);
        c.V1 = a.ReadU32(c.A0 + 100u);
        c.A3 = c.A2 - 7u;
        c.A2 = c.A2 + 7u;
        // This shift-and-add sequence multiplies the index by 52: 3·i, then 12·i, then 13·i, then
        // 52·i. For example, index 3 gives offset 156.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652u;
        c.T0 = c.V0 + c.V1;
        a.WriteU16(c.T0 + 32u, (ushort)c.A3);
        a.WriteU16(c.T0 + 8u, (ushort)c.A3);
        a.WriteU16(c.T0 + 44u, (ushort)c.A2);
        a.WriteU16(c.T0 + 20u, (ushort)c.A2);
        c.V0 = a.ReadU16(c.A0 + 6u);
        // Bit 1 of the count chooses 255 or 128 for the twelve bytes at +4..+6, +16..+18, +28..+30
        // and +40..+42. Counts 2, 3, 6 and 7 give 255; counts 0, 1, 4 and 5 give 128. The value
        // therefore flips every two counts and settles on 128 at 0.
        c.A1 = c.A1 & 2u;
        c.V1 = c.V0 - 7u;
        c.V0 = c.V0 + 7u;
        a.WriteU16(c.T0 + 22u, (ushort)c.V1);
        a.WriteU16(c.T0 + 10u, (ushort)c.V1);
        a.WriteU16(c.T0 + 46u, (ushort)c.V0);
        // Both branches write +34 the same way; only V0 differs.
        if (c.A1 == 0u) {
            a.WriteU16(c.T0 + 34u, (ushort)c.V0);
            c.V0 = 128u;
        } else {
            a.WriteU16(c.T0 + 34u, (ushort)c.V0);
            c.V0 = 255u;
        }
        a.WriteU8(c.T0 + 42u, (byte)c.V0);
        a.WriteU8(c.T0 + 30u, (byte)c.V0);
        a.WriteU8(c.T0 + 18u, (byte)c.V0);
        a.WriteU8(c.T0 + 6u, (byte)c.V0);
        a.WriteU8(c.T0 + 41u, (byte)c.V0);
        a.WriteU8(c.T0 + 29u, (byte)c.V0);
        a.WriteU8(c.T0 + 17u, (byte)c.V0);
        a.WriteU8(c.T0 + 5u, (byte)c.V0);
        a.WriteU8(c.T0 + 40u, (byte)c.V0);
        a.WriteU8(c.T0 + 28u, (byte)c.V0);
        a.WriteU8(c.T0 + 16u, (byte)c.V0);
        a.WriteU8(c.T0 + 4u, (byte)c.V0);
    }
    
    /// <summary>
    /// A0 is the entity, and the halfword at +44 selects one of six table-driven cases. Step values
    /// of 6 or more skip straight to the blink update at the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityEquipItemDrop_bo4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // The 96-byte frame saves S0–S5 and RA at +64..+88. The area from SP+16 is an output
        // buffer for the probe calls, whose results are read back at SP+16 and SP+40.
        c.SP -= 96u;
        a.WriteU32(c.SP + 64u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 88u, c.RA);
        a.WriteU32(c.SP + 84u, c.S5);
        a.WriteU32(c.SP + 80u, c.S4);
        a.WriteU32(c.SP + 76u, c.S3);
        a.WriteU32(c.SP + 72u, c.S2);
        a.WriteU32(c.SP + 68u, c.S1);
        c.V1 = a.ReadU16(c.S0 + 48u);
        c.V0 = a.ReadU16(c.S0 + 44u);
        // The unsigned subtract wraps for steps 0 and 1, so only steps 2–4 pass the below-3 test.
        // Of those, a nonzero byte at +72 forces the step to 5. For example, step 0 gives
        // 0xFFFFFFFE, which is not below 3.
        c.V0 = c.V0 - 2u;
        c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
        if (c.V0 == 0u) {
            // S2 holds +48 with bit 15 cleared. Bit 15 itself is tested in the 0x801BC5EC case.
            c.S2 = c.V1 & 32767u;
        } else {
            c.S2 = c.V1 & 32767u;
            c.V0 = a.ReadU8(c.S0 + 72u);
            if (c.V0 == 0u) {
                c.V0 = 5u;
            } else {
                c.V0 = 5u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
        }
        bool finished = false;
        c.V1 = a.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            // The table at 0x801B0000 + 16944 holds one word per step. Each recognised word runs
            // its case; any other word is called through Dispatcher and the method returns at
            // once.
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 16944u);
            bool destroy = false;
            bool advance = false;
            switch (c.V0) {
                case 0x801BC288:
                    // If the word at 0x80040000 − 13920 is zero, the entity is set up from
                    // 0x80180000 + 944 and +124 is cleared. Otherwise +40, +48 and +38 are set,
                    // SetStep_bo4 runs with A0 = 0, and EntityPrizeDrop_bo4 takes over. That
                    // second path sets finished, so no blink update runs.
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 13920u);
                    if (c.V0 == 0u) {
                        c.A0 = 0u;
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 944u;
                        c.RA = 0x801BC2D8;
                        InitializeEntity_bo4(c, m);
                        a.WriteU16(c.S0 + 124u, (ushort)0);
                    } else {
                        c.A0 = 0u;
                        c.V0 = 0x801C0000;
                        c.V0 = c.V0 - 18444u;
                        a.WriteU32(c.S0 + 40u, c.V0);
                        c.V0 = 3u;
                        a.WriteU16(c.S0 + 48u, (ushort)0);
                        a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        c.RA = 0x801BC2B8;
                        SetStep_bo4(c, m);
                        c.A0 = c.S0;
                        c.RA = 0x801BC2C0;
                        EntityPrizeDrop_bo4(c, m);
                        finished = true;
                    }
                    break;
                case 0x801BC2E0: {
                    // This calls the pointer at 0x80040000 − 14404 with the sign-extended
                    // halfwords at +2 and +6, A2 = SP+16 and A3 = 0. If any of bits 0–2 of the
                    // result word are set, the entity is passed to 0x801B9DD4.
                    c.A2 = c.SP + 16u;
                    c.A0 = (uint)((int)(short)a.ReadU16(c.S0 + 2u));
                    c.A1 = (uint)((int)(short)a.ReadU16(c.S0 + 6u));
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 14404u);
                    c.A3 = 0u;
                    c.RA = 0x801BC300;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 7u;
                    if (c.V0 != 0u) {
                        c.S1 = 0u;
                        destroy = true;
                        break;
                    }
                    c.S1 = 0u;
                    // The loop scans a 32-entry halfword table at 0x801D0000 + 19960 for the first
                    // zero entry. The <<16 then >>15 pair sign-extends S1 and doubles it into a
                    // byte offset. If entries 0 and 1 are nonzero and entry 2 is zero, S1 ends at
                    // 2; if none is zero, S1 reaches 32.
                    c.S5 = 0x801D0000;
                    c.S5 = c.S5 + 19960u;
                    c.V0 = c.S1 << 16;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 = c.V0 + c.S5;
                        c.V0 = a.ReadU16(c.V0);
                        if (c.V0 == 0u) {
                            c.V0 = c.S1 + 1u;
                            break;
                        }
                        c.V0 = c.S1 + 1u;
                        c.S1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = c.S1 << 16;
                            break;
                        }
                        c.V0 = c.S1 << 16;
                    }
                    c.V0 = c.S1 << 16;
                    c.S4 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
                    bool allocated = false;
                    if (c.V0 != 0u) {
                        // A nonzero halfword n at +148 sets bit (n−1)&7 of the byte at 0x80040000
                        // − 16484 + ((n−1)>>3). For example, n = 10 sets bit 1 of byte 1.
                        c.V0 = (uint)((int)(short)a.ReadU16(c.S0 + 148u));
                        if (c.V0 == 0u) {
                            c.A0 = c.V0;
                        } else {
                            c.A0 = c.V0;
                            c.A0 = c.A0 - 1u;
                            c.A1 = c.A0 << 16;
                            c.A1 = (uint)((int)c.A1 >> 19);
                            c.A0 = c.A0 & 7u;
                            c.V0 = 1u;
                            c.At = 0x80040000;
                            c.At = c.At + c.A1;
                            c.V1 = a.ReadU8(c.At - 16484u);
                            c.V0 = c.V0 << ((int)c.A0 & 31);
                            c.V1 = c.V1 | c.V0;
                            c.At = 0x80040000;
                            c.At = c.At + c.A1;
                            a.WriteU8(c.At - 16484u, (byte)c.V1);
                        }
                        // This calls the pointer at 0x80040000 − 14408 with A0 = 4 and A1 = 1. The
                        // 16-bit result is sign-extended into S3, and −1 compares equal to
                        // uint.MaxValue, which leaves allocated false.
                        c.A0 = 4u;
                        c.V0 = 0x80040000;
                        c.V0 = a.ReadU32(c.V0 - 14408u);
                        c.A1 = 1u;
                        c.RA = 0x801BC3C0;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.S3 = (uint)((int)c.V0 >> 16);
                        c.V0 = uint.MaxValue;
                        if (c.S3 != c.V0) {
                            c.V1 = 8388608u;
                            allocated = true;
                        } else {
                            c.V1 = 8388608u;
                        }
                    }
                    // The entity is handed to 0x801B9DD4 without a blink update when either no
                    // zero slot was found or the call returned −1.
                    if (!allocated) {
                        c.A0 = c.S0;
                        c.RA = 0x801BC3DC;
                        Dispatcher.Call(c, m, 0x801B9DD4);
                        finished = true;
                        break;
                    }
                    // On success, +100 gets the record index that BlinkItem_bo4 later uses, bit 23
                    // (8388608) is set in +52, and the free slot is marked with 480.
                    c.V0 = a.ReadU32(c.S0 + 52u);
                    a.WriteU32(c.S0 + 100u, c.S3);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = c.S4 << 1;
                    c.V0 = c.V0 + c.S5;
                    c.V1 = 480u;
                    a.WriteU16(c.V0, (ushort)c.V1);
                    // Values of S2 below 169 use 52-byte records from the pointer at 0x80040000 −
                    // 14288, reading halfwords +44 and +46. Other values use 32-byte records from
                    // the pointer at −14284, at index S2 − 169 and halfwords +24 and +26. For
                    // example, S2 = 170 reads entry 1 at byte offset 32.
                    c.V1 = c.S2 & 65535u;
                    c.V0 = (uint)(c.V1 < 169u ? 1 : 0);
                    if (c.V0 == 0u) {
                        a.WriteU16(c.S0 + 140u, (ushort)c.S1);
                        c.S2 = c.S2 - 169u;
                        c.V0 = c.S2 & 65535u;
                        c.V1 = 0x80040000;
                        c.V1 = a.ReadU32(c.V1 - 14284u);
                        c.V0 = c.V0 << 5;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = a.ReadU16(c.V0 + 24u);
                        c.A1 = a.ReadU16(c.V0 + 26u);
                    } else {
                        a.WriteU16(c.S0 + 140u, (ushort)c.S1);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V1 = 0x80040000;
                        c.V1 = a.ReadU32(c.V1 - 14288u);
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = a.ReadU16(c.V0 + 44u);
                        c.A1 = a.ReadU16(c.V0 + 46u);
                    }
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 14292u);
                    c.A2 = c.S4;
                    c.RA = 0x801BC478;
                    Dispatcher.Call(c, m, c.V0);
                    // This fills the 52-byte record S3 from the slot index. For slot 10: bits 0–2
                    // give 32, so +12/+36 get 33 and +24/+48 get 47. Bits 3–4 give 16, so +13/+25
                    // get 145 and +37/+49 get 159, and +14 gets 474.
                    c.V0 = c.S3 << 1;
                    c.V0 = c.V0 + c.S3;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S3;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 28652u;
                    c.A3 = c.V0 + c.V1;
                    c.V1 = c.S1;
                    c.A0 = c.V1 & 7u;
                    c.A0 = c.A0 << 4;
                    c.A1 = c.A0 | 1u;
                    c.A0 = c.A0 | 15u;
                    c.V1 = c.V1 & 24u;
                    c.V1 = c.V1 << 1;
                    c.A2 = c.V1 | 129u;
                    c.V1 = c.V1 | 143u;
                    c.V0 = 26u;
                    a.WriteU16(c.A3 + 26u, (ushort)c.V0);
                    c.V0 = c.S1 + 464u;
                    a.WriteU8(c.A3 + 49u, (byte)c.V1);
                    a.WriteU8(c.A3 + 37u, (byte)c.V1);
                    c.V1 = 128u;
                    a.WriteU16(c.A3 + 14u, (ushort)c.V0);
                    c.V0 = 6u;
                    a.WriteU8(c.A3 + 36u, (byte)c.A1);
                    a.WriteU8(c.A3 + 12u, (byte)c.A1);
                    a.WriteU8(c.A3 + 48u, (byte)c.A0);
                    a.WriteU8(c.A3 + 24u, (byte)c.A0);
                    a.WriteU8(c.A3 + 25u, (byte)c.A2);
                    a.WriteU8(c.A3 + 13u, (byte)c.A2);
                    a.WriteU16(c.A3 + 38u, (ushort)c.V1);
                    a.WriteU16(c.A3 + 50u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 44u);
                    // +124 is set to 128 here, and this is the count the blink update later
                    // decrements. V0 was reloaded from +44 so that the advance below stores step +
                    // 1.
                    a.WriteU16(c.S0 + 124u, (ushort)c.V1);
                    advance = true;
                    break;
                }
                case 0x801BC508: {
                    // While the word at +12 is negative, a probe at +6 − 7 clears +12 when bit 0
                    // or bit 2 of its result is set.
                    c.V0 = a.ReadU32(c.S0 + 12u);
                    if ((int)c.V0 >= 0) {
                        c.A2 = c.SP + 16u;
                    } else {
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A0 = (uint)((int)(short)a.ReadU16(c.S0 + 2u));
                        c.A1 = (uint)((int)(short)a.ReadU16(c.S0 + 6u));
                        c.V0 = 0x80040000;
                        c.V0 = a.ReadU32(c.V0 - 14404u);
                        c.A1 = c.A1 - 7u;
                        c.RA = 0x801BC538;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = a.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 5u;
                        if (c.V0 != 0u) {
                            a.WriteU32(c.S0 + 12u, 0u);
                        }
                    }
                    // After MoveEntity_bo4, a probe at +6 + 7 is checked. On a hit with +12
                    // positive, it clears +8 and +12, puts 240 in +128, adds the halfword from
                    // SP+40 to +6 and advances. Otherwise 0x801BA1B8 is called.
                    // CheckFieldCollision_bo4 runs in both cases.
                    c.RA = 0x801BC558;
                    MoveEntity_bo4(c, m);
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A0 = (uint)((int)(short)a.ReadU16(c.S0 + 2u));
                    c.A1 = (uint)((int)(short)a.ReadU16(c.S0 + 6u));
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 14404u);
                    c.A1 = c.A1 + 7u;
                    c.RA = 0x801BC57C;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 5u;
                    bool landed = false;
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU32(c.S0 + 12u);
                        if ((int)c.V0 <= 0) {
                            c.V0 = 240u;
                        } else {
                            c.V0 = 240u;
                            a.WriteU32(c.S0 + 8u, 0u);
                            a.WriteU32(c.S0 + 12u, 0u);
                            c.A0 = a.ReadU16(c.SP + 40u);
                            c.V1 = a.ReadU16(c.S0 + 44u);
                            a.WriteU8(c.S0 + 128u, (byte)c.V0);
                            c.V0 = a.ReadU16(c.S0 + 6u);
                            c.V1 = c.V1 + 1u;
                            c.V0 = c.V0 + c.A0;
                            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            a.WriteU16(c.S0 + 44u, (ushort)c.V1);
                            landed = true;
                        }
                    }
                    if (!landed) {
                        c.RA = 0x801BC5D4;
                        Dispatcher.Call(c, m, 0x801BA1B8);
                    }
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 3800u;
                    c.A1 = 2u;
                    c.RA = 0x801BC5E4;
                    CheckFieldCollision_bo4(c, m);
                    break;
                }
                case 0x801BC5EC:
                    // When bit 15 of +48 is set, the slot recorded at +140 is set to 16 and the
                    // step does not change. Otherwise +128 counts down; starting from the 240
                    // stored on landing, the 240th call resets it to 80 and advances.
                    c.A0 = 1u;
                    c.RA = 0x801BC5F4;
                    Dispatcher.Call(c, m, 0x801BB308);
                    c.V0 = a.ReadU16(c.S0 + 48u);
                    c.V0 = c.V0 & 32768u;
                    if (c.V0 != 0u) {
                        c.V1 = 16u;
                        c.V0 = (uint)((int)(short)a.ReadU16(c.S0 + 140u));
                        c.V0 = c.V0 << 1;
                        c.At = 0x801D0000;
                        c.At = c.At + c.V0;
                        a.WriteU16(c.At + 19960u, (ushort)c.V1);
                        break;
                    }
                    c.V1 = 16u;
                    c.V0 = a.ReadU8(c.S0 + 128u);
                    c.V0 = c.V0 - 1u;
                    a.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = c.V0 & 255u;
                    if (c.V0 != 0u) {
                        c.V1 = 80u;
                        break;
                    }
                    c.V1 = 80u;
                    c.V0 = a.ReadU16(c.S0 + 44u);
                    a.WriteU8(c.S0 + 128u, (byte)c.V1);
                    advance = true;
                    break;
                case 0x801BC658:
                    c.A0 = 1u;
                    c.RA = 0x801BC660;
                    Dispatcher.Call(c, m, 0x801BB308);
                    c.V0 = a.ReadU8(c.S0 + 128u);
                    // Adding 255 and keeping the low byte decrements +128. At zero the entity goes
                    // to 0x801B9DD4. Otherwise bit 1 of the count writes 8 or 2 to +50 of record
                    // +100; for example, 79 (0x4F) gives 8.
                    c.A0 = c.V0 + 255u;
                    c.V0 = c.A0;
                    a.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = c.V0 & 255u;
                    if (c.V0 == 0u) {
                        destroy = true;
                        break;
                    }
                    c.V1 = a.ReadU32(c.S0 + 100u);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 28652u;
                    c.A3 = c.V0 + c.V1;
                    c.V0 = c.A0 & 2u;
                    if (c.V0 == 0u) {
                        c.V0 = 2u;
                        a.WriteU16(c.A3 + 50u, (ushort)c.V0);
                    } else {
                        c.V0 = 8u;
                        a.WriteU16(c.A3 + 50u, (ushort)c.V0);
                    }
                    break;
                case 0x801BC6C8:
                    // If the word at 0x80090000 + 29712 is nonzero, the pointer at 0x80040000 −
                    // 14412 is called with the word at +29716, and the first word is then cleared.
                    c.S1 = 0x80090000;
                    c.S1 = c.S1 + 29712u;
                    c.V0 = a.ReadU32(c.S1);
                    if (c.V0 != 0u) {
                        c.A0 = 0x80090000;
                        c.A0 = a.ReadU32(c.A0 + 29716u);
                        c.V0 = 0x80040000;
                        c.V0 = a.ReadU32(c.V0 - 14412u);
                        c.RA = 0x801BC6FC;
                        Dispatcher.Call(c, m, c.V0);
                        a.WriteU32(c.S1, 0u);
                    }
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 14372u);
                    c.A0 = 1660u;
                    c.RA = 0x801BC714;
                    Dispatcher.Call(c, m, c.V0);
                    // This case chooses a table by S2 in the same way as the slot case, with A1 =
                    // 0 or 2. The record's first word is saved in S1 across the call through
                    // −14260 and then passed to BottomCornerText_bo4 with A1 = 1.
                    c.A0 = c.S2 & 65535u;
                    c.V0 = (uint)(c.A0 < 169u ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.S2 = c.S2 - 169u;
                        c.A0 = c.S2 & 65535u;
                        c.A1 = 2u;
                        c.V1 = 0x80040000;
                        c.V1 = a.ReadU32(c.V1 - 14284u);
                        c.V0 = c.A0 << 5;
                    } else {
                        c.V0 = c.A0 << 1;
                        c.A1 = 0u;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V1 = 0x80040000;
                        c.V1 = a.ReadU32(c.V1 - 14288u);
                        c.V0 = c.V0 << 2;
                    }
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 0x80040000;
                    c.V1 = a.ReadU32(c.V1 - 14260u);
                    c.S1 = a.ReadU32(c.V0);
                    c.RA = 0x801BC774;
                    Dispatcher.Call(c, m, c.V1);
                    c.A0 = c.S1;
                    c.A1 = 1u;
                    c.RA = 0x801BC780;
                    BottomCornerText_bo4(c, m);
                    destroy = true;
                    break;
                default:
                    // ambiguous jr $v0 — tail call
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // V0 still holds the halfword read from +44 inside the case, so +44 becomes that value
            // plus one.
            if (advance) {
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
            if (destroy) {
                c.A0 = c.S0;
                c.RA = 0x801BC788;
                Dispatcher.Call(c, m, 0x801B9DD4);
            }
        }
        // For steps 2 and up, a nonzero +124 drops by one each frame before BlinkItem_bo4 receives
        // it. Starting from 128, this flips the twelve bytes every two frames and then leaves them
        // at 128.
        if (!finished) {
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = a.ReadU16(c.S0 + 124u);
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S0 + 124u);
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S0 + 124u, (ushort)c.V0);
                }
                c.A1 = a.ReadU16(c.S0 + 124u);
                c.A0 = c.S0;
                c.RA = 0x801BC7C8;
                BlinkItem_bo4(c, m);
            }
        }
        c.RA = a.ReadU32(c.SP + 88u);
        c.S5 = a.ReadU32(c.SP + 84u);
        c.S4 = a.ReadU32(c.SP + 80u);
        c.S3 = a.ReadU32(c.SP + 76u);
        c.S2 = a.ReadU32(c.SP + 72u);
        c.S1 = a.ReadU32(c.SP + 68u);
        c.S0 = a.ReadU32(c.SP + 64u);
        c.SP = c.SP + 96u;
    }
}
