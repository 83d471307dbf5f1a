using System.Diagnostics.CodeAnalysis;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_no0 {
#if false // Left out of the build (see README): needs EntityGreyPuffSpawner_no0, which nothing defines
    /// <summary>
    /// Per-frame update for the entity in A0. +44 is the state and +46 the step within it, +20 the
    /// facing, +128 a per-state timer, and byte +132 the arm-role selector.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPlateLord_no0(CpuContext c, IMemory m)
    {
        // The frame is 152 bytes. RA and S0–S7 are saved at SP+112..144 and restored in the
        // epilogue. S3 holds the entity from A0 throughout, and every bare +n is relative to it.
        var mem = (PSMemory)m;
        c.SP = c.SP - 152;
        mem.WriteU32(c.SP + 124, c.S3);
        c.S3 = c.A0;
        mem.WriteU32(c.SP + 144, c.RA);
        mem.WriteU32(c.SP + 140, c.S7);
        mem.WriteU32(c.SP + 136, c.S6);
        mem.WriteU32(c.SP + 132, c.S5);
        mem.WriteU32(c.SP + 128, c.S4);
        mem.WriteU32(c.SP + 120, c.S2);
        mem.WriteU32(c.SP + 116, c.S1);
        mem.WriteU32(c.SP + 112, c.S0);
        // +176 is a hold-off counter. While it is nonzero it is decremented and the hit check
        // below is skipped. The leap sets it to 80, so no hit reaction happens for the next 80
        // frames.
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 176);
        if (c.V0 == 0) {
            c.V1 = c.V0;
        }
        else {
            c.V1 = c.V0;
            c.V0 = c.V1 - 1;
            mem.WriteU16(c.S3 + 176, (ushort)c.V0);
            goto skipHitCheck;
        }
        // Subtracting 5 and comparing unsigned below 2 is true only for states 5 and 6, because
        // states 0 to 4 wrap to large values. In those states, if either low bit of byte +72 is
        // set, the routine at 0x801CC658 gets 1887 and the boss enters state 7 at step 0.
        c.V0 = mem.ReadU16(c.S3 + 44);
        c.V0 = c.V0 - 5;
        c.V0 = c.V0 < 2 ? 1u : 0;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU8(c.S3 + 72);
            c.V0 = c.V0 & 3;
            if (c.V0 != 0) {
                c.A0 = 1887;
                c.RA = 0x801D2AE0u;
                Dispatcher.Call(c, m, 0x801CC658u);
                c.V0 = 7;
                mem.WriteU16(c.S3 + 46, (ushort)0);
                mem.WriteU16(c.S3 + 44, (ushort)c.V0);
            }
        }
        skipHitCheck:
        c.V0 = mem.ReadU32(c.S3 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16(c.S3 + 44);
            c.V0 = c.V0 < 16 ? 1u : 0;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S3 + 44);
                c.V0 = c.V0 - 5;
                c.V0 = c.V0 < 2 ? 1u : 0;
                // Byte +135 becomes 0 if the boss was in state 5 or 6, and 1 otherwise. The death
                // step at L_801D4060 only advances while it is nonzero.
                if (c.V0 == 0) {
                    c.V0 = 1;
                }
                else {
                    c.V0 = 1;
                    mem.WriteU8(c.S3 + 135, (byte)0);
                    goto playDeathSound;
                }
                mem.WriteU8(c.S3 + 135, (byte)c.V0);
                playDeathSound:
                c.A0 = 1888;
                c.V0 = 16;
                mem.WriteU16(c.S3 + 46, (ushort)0);
                mem.WriteU16(c.S3 + 44, (ushort)c.V0);
                c.RA = 0x801D2B4Cu;
                Dispatcher.Call(c, m, 0x801CC658u);
            }
        }
        c.V1 = mem.ReadU16(c.S3 + 44);
        c.V0 = c.V1 < 17 ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        }
        else {
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 5668);
            uint switchVal_0 = c.V0;
            // The jump table at 0x801C0000+5668 is indexed by state*4 for states 0 to 16. The
            // compare chain maps each known table entry to its label here. States 17 and above
            // skip the table and go straight to the part update.
            if (switchVal_0 <= 0x801D380Cu) {
                if (switchVal_0 <= 0x801D2EECu) {
                    if (switchVal_0 == 0x801D2B78u) goto L_801D2B78;
                    if (switchVal_0 == 0x801D2EB0u) goto L_801D2EB0;
                    if (switchVal_0 == 0x801D2EECu) goto L_801D2EEC;
                }
                else {
                    if (switchVal_0 == 0x801D3040u) goto L_801D3040;
                    if (switchVal_0 == 0x801D3428u) goto L_801D3428;
                    if (switchVal_0 == 0x801D380Cu) goto L_801D380C;
                }
            }
            else if (switchVal_0 <= 0x801D3D5Cu) {
                if (switchVal_0 == 0x801D3924u) goto L_801D3924;
                if (switchVal_0 == 0x801D3BA8u) goto L_801D3BA8;
                if (switchVal_0 == 0x801D3D5Cu) goto L_801D3D5C;
            }
            else {
                if (switchVal_0 == 0x801D3EC4u) goto L_801D3EC4;
                if (switchVal_0 == 0x801D3F7Cu) goto L_801D3F7C;
                if (switchVal_0 == 0x801D4224u) goto L_801D4224;
            }
            // Any table entry not listed above is run through the dispatcher, and this method
            // returns without reaching the part update.
            Dispatcher.Call(c, m, c.V0);
            return;
            L_801D2B78:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 2948;
            c.RA = 0x801D2B88u;
            InitializeEntity_no0(c, m);
            c.RA = 0x801D2B90u;
            GetSideToPlayer_no0(c, m);
            c.A0 = 4;
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            mem.WriteU16(c.S3 + 20, (ushort)c.V0);
            c.V0 = 3;
            mem.WriteU16(c.S3 + 86, (ushort)c.V0);
            c.V0 = 176;
            mem.WriteU16(c.S3 + 36, (ushort)c.V0);
            c.V0 = 12;
            mem.WriteU8(c.S3 + 70, (byte)c.V0);
            c.V0 = 20;
            mem.WriteU8(c.S3 + 71, (byte)c.V0);
            c.V0 = 20;
            mem.WriteU16(c.S3 + 18, (ushort)c.V0);
            // A function pointer read from 0x80040000-14408 is called with A0 = 4 and A1 = 4. Its
            // result is taken as a signed 16-bit index. On -1 the boss is destroyed and leaves
            // through the epilogue without the part update.
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 4;
            c.RA = 0x801D2BDCu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = unchecked((uint)(-1));
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            }
            else {
                c.V0 = c.A0 << 1;
                c.A0 = c.S3;
                c.RA = 0x801D2BF8u;
                DestroyEntity_no0(c, m);
                goto epilogue;
            }
            // The record stride is 52 bytes, built as 2i, 3i, 12i, 13i, then 52i. Index 3 gives
            // base + 156.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652;
            c.S1 = c.V0 + c.V1;
            c.V1 = 8388608;
            // The index is kept in +100 and the record address in +124. The part update and the
            // death step later read +124 as the chain head.
            mem.WriteU32(c.S3 + 100, c.A0);
            c.A0 = 556;
            c.A2 = 122;
            c.V0 = mem.ReadU32(c.S3 + 52);
            c.A1 = 130;
            mem.WriteU32(c.S3 + 124, c.S1);
            c.V0 = c.V0 | c.V1;
            c.V1 = 175;
            mem.WriteU32(c.S3 + 52, c.V0);
            c.V0 = 25;
            // The values held in A0 (556), V1 (175), A2 (122) and A1 (130) are reused across
            // several records. Changing one register changes every record that stores it.
            mem.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = 34;
            mem.WriteU8(c.S1 + 25, (byte)c.V0);
            c.V0 = 109;
            mem.WriteU8(c.S1 + 36, (byte)c.V0);
            c.V0 = 37;
            mem.WriteU8(c.S1 + 37, (byte)c.V0);
            c.V0 = 119;
            mem.WriteU8(c.S1 + 48, (byte)c.V0);
            c.V0 = 46;
            mem.WriteU16(c.S1 + 14, (ushort)c.A0);
            mem.WriteU16(c.S1 + 38, (ushort)c.V1);
            mem.WriteU8(c.S1 + 12, (byte)c.A2);
            mem.WriteU8(c.S1 + 24, (byte)c.A1);
            mem.WriteU8(c.S1 + 49, (byte)c.V0);
            // Each record's first word links to the next. The four records are written without a
            // null test, so the chain starting at this index must be at least four long.
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 557;
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = 36;
            mem.WriteU8(c.S1 + 36, (byte)c.V0);
            mem.WriteU8(c.S1 + 12, (byte)c.V0);
            c.V0 = 52;
            mem.WriteU8(c.S1 + 48, (byte)c.V0);
            mem.WriteU8(c.S1 + 24, (byte)c.V0);
            c.V0 = 57;
            mem.WriteU8(c.S1 + 25, (byte)c.V0);
            mem.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = 87;
            mem.WriteU16(c.S1 + 38, (ushort)c.V1);
            mem.WriteU8(c.S1 + 49, (byte)c.V0);
            mem.WriteU8(c.S1 + 37, (byte)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 177;
            mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = 107;
            mem.WriteU8(c.S1 + 12, (byte)c.V0);
            c.V0 = 115;
            mem.WriteU8(c.S1 + 36, (byte)c.V0);
            c.V0 = 2;
            mem.WriteU16(c.S1 + 14, (ushort)c.A0);
            mem.WriteU8(c.S1 + 24, (byte)c.A2);
            mem.WriteU8(c.S1 + 48, (byte)c.A1);
            mem.WriteU8(c.S1 + 25, (byte)c.V0);
            mem.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = 15;
            mem.WriteU8(c.S1 + 49, (byte)c.V0);
            mem.WriteU8(c.S1 + 37, (byte)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 555;
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = 178;
            mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = 54;
            mem.WriteU8(c.S1 + 12, (byte)c.V0);
            c.V0 = 71;
            mem.WriteU8(c.S1 + 24, (byte)c.V0);
            c.V0 = 63;
            mem.WriteU8(c.S1 + 36, (byte)c.V0);
            c.V0 = 79;
            mem.WriteU8(c.S1 + 48, (byte)c.V0);
            c.V0 = 59;
            mem.WriteU8(c.S1 + 25, (byte)c.V0);
            mem.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = 89;
            mem.WriteU8(c.S1 + 49, (byte)c.V0);
            mem.WriteU8(c.S1 + 37, (byte)c.V0);
            // This walks the whole chain up to a null link, not just four records, setting +26 to
            // 19 and +50 to 2.
            c.S1 = mem.ReadU32(c.S3 + 124);
            if (c.S1 == 0) {
                c.V1 = 19;
            }
            else {
                c.V1 = 19;
                c.V0 = 2;
                do {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S1 + 26, (ushort)c.V1);
                    mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                    c.S1 = mem.ReadU32(c.S1);
                } while (c.S1 != 0);
            }
            // Nine children are created in the slots after the boss at 188-byte steps (+188 to
            // +1692), with types 50, 50, 51, 52, 53, 52, 52, 52 and 54. The first two become the
            // arm records' entities at +136 and +156. The records' +16 words point 8 bytes apart
            // into the table at 0x80180000+8064.
            c.S2 = c.S3 + 188;
            c.A0 = 50;
            c.A1 = c.S3;
            c.A2 = c.S2;
            c.S0 = 0x80180000u;
            c.S0 = c.S0 + 8064;
            mem.WriteU32(c.S3 + 136, c.A2);
            mem.WriteU32(c.S3 + 152, c.S0);
            c.RA = 0x801D2DA0u;
            CreateEntityFromEntity_no0(c, m);
            c.S2 = c.S3 + 376;
            c.A0 = 50;
            c.A1 = c.S3;
            c.A2 = c.S2;
            c.S0 = c.S0 + 8;
            // +236, +424, +800, +1176, +1364 and +1552 are offset 48 of the children at +188,
            // +376, +752, +1128, +1316 and +1504. Each is written after that child is created.
            mem.WriteU16(c.S3 + 236, (ushort)0);
            mem.WriteU32(c.S3 + 156, c.A2);
            mem.WriteU32(c.S3 + 172, c.S0);
            c.RA = 0x801D2DC4u;
            CreateEntityFromEntity_no0(c, m);
            c.A0 = 51;
            c.A1 = c.S3;
            c.A2 = c.S3 + 564;
            c.S0 = 1;
            mem.WriteU16(c.S3 + 424, (ushort)c.S0);
            c.RA = 0x801D2DDCu;
            CreateEntityFromEntity_no0(c, m);
            c.A0 = 52;
            c.A1 = c.S3;
            c.A2 = c.S3 + 752;
            c.RA = 0x801D2DECu;
            CreateEntityFromEntity_no0(c, m);
            c.A0 = 53;
            c.A1 = c.S3;
            c.A2 = c.S3 + 940;
            mem.WriteU16(c.S3 + 800, (ushort)0);
            c.RA = 0x801D2E00u;
            CreateEntityFromEntity_no0(c, m);
            c.A0 = 52;
            c.A1 = c.S3;
            c.A2 = c.S3 + 1128;
            c.RA = 0x801D2E10u;
            CreateEntityFromEntity_no0(c, m);
            c.A0 = 52;
            c.A1 = c.S3;
            c.A2 = c.S3 + 1316;
            mem.WriteU16(c.S3 + 1176, (ushort)c.S0);
            c.RA = 0x801D2E24u;
            CreateEntityFromEntity_no0(c, m);
            c.A0 = 52;
            c.A1 = c.S3;
            c.A2 = c.S3 + 1504;
            c.V0 = 2;
            mem.WriteU16(c.S3 + 1364, (ushort)c.V0);
            c.RA = 0x801D2E3Cu;
            CreateEntityFromEntity_no0(c, m);
            c.A0 = 54;
            c.A1 = c.S3;
            c.A2 = c.S3 + 1692;
            c.V0 = 3;
            mem.WriteU16(c.S3 + 1552, (ushort)c.V0);
            c.RA = 0x801D2E54u;
            CreateEntityFromEntity_no0(c, m);
            // This links the boss and the first eight children into a ring through offset 96, each
            // slot pointing 188 bytes on, and points every slot's +92 at the boss. S4 runs 1 to 8,
            // leaving S2 at the +1504 slot, which is then closed back to the boss. The +1692 slot
            // is not in the ring.
            c.S2 = c.S3;
            c.S4 = 0;
            c.S4 = c.S4 + 1;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.S2 + 188;
                mem.WriteU32(c.S2 + 96, c.V0);
                mem.WriteU32(c.S2 + 92, c.S3);
                c.S2 = c.V0;
                c.V0 = (int)c.S4 < 8 ? 1u : 0;
                if (c.V0 == 0) {
                    break;
                }
                c.S4 = c.S4 + 1;
            }
            c.S4 = c.S4 + 1;
            c.S4 = c.S4 - 1;
            c.V0 = unchecked((uint)(-256));
            mem.WriteU32(c.S2 + 96, c.S3);
            mem.WriteU32(c.S2 + 92, c.S3);
            // Starting arm offsets: +160/+162 are offsets 4 and 6 of the second arm record, and
            // +140/+142 are those of the first.
            mem.WriteU16(c.S3 + 160, (ushort)c.V0);
            c.V0 = unchecked((uint)(-224));
            mem.WriteU16(c.S3 + 162, (ushort)c.V0);
            c.V0 = 448;
            mem.WriteU16(c.S3 + 140, (ushort)c.V0);
            c.V0 = unchecked((uint)(-64));
            // The boss's own +92 is cleared, overriding the value the loop wrote.
            mem.WriteU32(c.S3 + 92, 0);
            mem.WriteU8(c.S3 + 132, (byte)0);
            mem.WriteU16(c.S3 + 142, (ushort)c.V0);
            L_801D2EB0:
            c.V0 = mem.ReadU8(c.S3 + 132);
            if (c.V0 != 0) {
                c.S5 = c.S3 + 136;
            }
            else {
                c.S5 = c.S3 + 136;
                c.S5 = c.S3 + 156;
                c.S6 = c.S3 + 136;
                goto updateArmsInit;
            }
            c.S6 = c.S3 + 156;
            updateArmsInit:
            c.A0 = c.S5;
            c.RA = 0x801D2ED8u;
            func_us_801D26CC_no0(c, m);
            c.A0 = c.S6;
            c.RA = 0x801D2EE0u;
            func_us_801D274C_no0(c, m);
            // After one pose update the state becomes 2, which uses the narrower 128 range.
            c.V0 = 2;
            mem.WriteU16(c.S3 + 44, (ushort)c.V0);
            goto L_801D4224;
            L_801D2EEC:
            c.V0 = mem.ReadU8(c.S3 + 132);
            if (c.V0 != 0) {
                c.S5 = c.S3 + 136;
            }
            else {
                c.S5 = c.S3 + 136;
                c.S5 = c.S3 + 156;
            }
            // Step 0: while the S5 entity's +6 minus the boss's +6 is under 46, the boss's +4
            // drops by 8192 per frame. That is 1/8 in the 16.16 value whose whole part is +6. At
            // 46 the step becomes 1, which adds 8192 until the gap is under 44 and then returns to
            // step 0. Other step values skip this movement.
            c.V1 = mem.ReadU16(c.S3 + 46);
            if (c.V1 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.A0 = c.S3 + 136;
                    goto walkBack;
                }
                c.A0 = c.S3 + 136;
                goto updateArmPair;
            }
            c.S2 = mem.ReadU32(c.S5);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 6);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6);
            c.S1 = c.V0 - c.V1;
            c.V0 = (int)c.S1 < 46 ? 1u : 0;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU32(c.S3 + 4);
                c.V0 = c.V0 - 8192;
                mem.WriteU32(c.S3 + 4, c.V0);
                goto afterWalk;
            }
            c.V0 = mem.ReadU16(c.S3 + 46);
            c.V0 = c.V0 + 1;
            goto storeWalkStep;
            walkBack:
            c.S2 = mem.ReadU32(c.S5);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 6);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6);
            c.S1 = c.V0 - c.V1;
            c.V0 = (int)c.S1 < 44 ? 1u : 0;
            if (c.V0 == 0) {
                c.V0 = mem.ReadU32(c.S3 + 4);
                c.V0 = c.V0 + 8192;
                mem.WriteU32(c.S3 + 4, c.V0);
                goto afterWalk;
            }
            c.V0 = mem.ReadU16(c.S3 + 46);
            c.V0 = c.V0 - 1;
            storeWalkStep:
            mem.WriteU16(c.S3 + 46, (ushort)c.V0);
            afterWalk:
            c.A0 = c.S3 + 136;
            updateArmPair:
            c.A1 = 0;
            c.RA = 0x801D2FB0u;
            func_us_801D27C4_no0(c, m);
            c.A0 = c.S3 + 156;
            c.A1 = 1;
            c.RA = 0x801D2FBCu;
            func_us_801D27C4_no0(c, m);
            // The trigger range is 256 on X, or 128 when the state is 2. Y distance must be under
            // 64 in both cases.
            c.V1 = mem.ReadU16(c.S3 + 44);
            c.V0 = 2;
            if (c.V1 != c.V0) {
                c.S1 = 256;
            }
            else {
                c.S1 = 256;
                c.S1 = 128;
            }
            c.RA = 0x801D2FD8u;
            GetDistanceToPlayerY_no0(c, m);
            c.V0 = (int)c.V0 < 64 ? 1u : 0;
            if (c.V0 == 0) {
                goto L_801D4224;
            }
            c.RA = 0x801D2FECu;
            GetDistanceToPlayerX_no0(c, m);
            c.S0 = c.V0;
            c.V0 = (int)c.S0 < (int)c.S1 ? 1u : 0;
            if (c.V0 == 0) {
                c.V0 = 128;
                goto L_801D4224;
            }
            // Entering an attack sets timer +128 to 128 and step 0. The state becomes 6 when X
            // distance is under 96, and 5 otherwise.
            c.V0 = 128;
            mem.WriteU16(c.S3 + 128, (ushort)c.V0);
            c.V0 = (int)c.S0 < 96 ? 1u : 0;
            if (c.V0 == 0) {
                mem.WriteU16(c.S3 + 46, (ushort)0);
            }
            else {
                mem.WriteU16(c.S3 + 46, (ushort)0);
                c.V0 = 6;
                goto setAttackState;
            }
            c.V0 = 5;
            setAttackState:
            mem.WriteU16(c.S3 + 44, (ushort)c.V0);
            // If +20 equals the low bit of GetSideToPlayer_no0, the inverse of what init and
            // recovery store, the choice above is overwritten with state 4 at step 0.
            c.S0 = mem.ReadU16(c.S3 + 20);
            c.RA = 0x801D3028u;
            GetSideToPlayer_no0(c, m);
            c.V0 = c.V0 & 1;
            if (c.S0 != c.V0) {
                c.V0 = 4;
                goto L_801D4224;
            }
            c.V0 = 4;
            mem.WriteU16(c.S3 + 46, (ushort)0);
            mem.WriteU16(c.S3 + 44, (ushort)c.V0);
            goto L_801D4224;
            L_801D3040:
            c.A0 = c.S3 + 740;
            c.A1 = 1984;
            c.A2 = 32;
            c.RA = 0x801D3050u;
            StepTowards_no0(c, m);
            c.V0 = mem.ReadU8(c.S3 + 134);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S3 + 716);
                c.V0 = c.V0 - 4;
                mem.WriteU16(c.S3 + 716, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 512 ? 1u : 0;
                if (c.V0 != 0) {
                    mem.WriteU8(c.S3 + 134, (byte)0);
                }
            }
            else {
                c.V0 = mem.ReadU16(c.S3 + 716);
                c.V0 = c.V0 + 4;
                mem.WriteU16(c.S3 + 716, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 577 ? 1u : 0;
                if (c.V0 == 0) {
                    c.V0 = 1;
                    mem.WriteU8(c.S3 + 134, (byte)c.V0);
                }
            }
            // Edge check: S0 is the boss's whole X plus the signed halfword at 0x80070000+12430.
            // The table at 0x80180000+8080 holds a low and a high signed halfword per +48 entry.
            // Facing nonzero tests S0 > high, facing zero tests S0 < low. Crossing sets step 1 and
            // state 6.
            c.A0 = 0x80070000u;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 12430);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.V0 = mem.ReadU16(c.S3 + 48);
            c.S0 = c.A0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 8080;
            c.A0 = mem.ReadU16(c.S3 + 20);
            if (c.A0 == 0) {
                c.V0 = c.V0 + c.V1;
            }
            else {
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2);
                c.V0 = (int)c.V0 < (int)c.S0 ? 1u : 0;
                goto checkEdgeForward;
            }
            c.V0 = (uint)(short)mem.ReadU16(c.V0);
            c.V0 = (int)c.S0 < (int)c.V0 ? 1u : 0;
            checkEdgeForward:
            if (c.V0 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                mem.WriteU16(c.S3 + 46, (ushort)c.V0);
                c.V0 = 6;
                mem.WriteU16(c.S3 + 44, (ushort)c.V0);
                goto L_801D4224;
            }
            // Step 0 sets +128 to 64, replacing the 128 set on entry, and moves to step 1 in the
            // same frame. Steps 2 and 3 are the two swing halves. Values above 3 only run the
            // timer.
            c.V1 = mem.ReadU16(c.S3 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (int)c.V1 < 2 ? 1u : 0;
            }
            else {
                c.V0 = (int)c.V1 < 2 ? 1u : 0;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto tickCooldownForward;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto swingForward;
                    }
                    c.V0 = 3;
                    if (c.V1 == c.V0) {
                        c.S5 = c.S3 + 156;
                        goto swingBackForward;
                    }
                    c.S5 = c.S3 + 156;
                    goto tickCooldownForward;
                }
                c.V0 = mem.ReadU16(c.S3 + 46);
                c.V1 = 64;
                mem.WriteU16(c.S3 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S3 + 46, (ushort)c.V0);
            }
            c.V0 = mem.ReadU8(c.S3 + 132);
            if (c.V0 != 0) {
                c.S5 = c.S3 + 136;
            }
            else {
                c.S5 = c.S3 + 136;
                c.S5 = c.S3 + 156;
                c.S6 = c.S3 + 136;
                goto pickArmsForward;
            }
            c.S6 = c.S3 + 156;
            pickArmsForward:
            c.S2 = mem.ReadU32(c.S6);
            c.V0 = mem.ReadU8(c.S2 + 133);
            if (c.V0 != 0) {
                c.S2 = mem.ReadU32(c.S5);
                c.V0 = mem.ReadU8(c.S2 + 133);
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16(c.S3 + 46);
                    c.V0 = c.V0 + 1;
                    goto storeStepForward;
                }
                c.V0 = mem.ReadU8(c.S3 + 132);
                c.V0 = c.V0 ^ 1;
                mem.WriteU8(c.S3 + 132, (byte)c.V0);
            }
            // Only when +132 is 1 does the S5 arm step toward 512/256 by 8. The S6 arm always
            // steps toward 0/0 by 16.
            c.V1 = mem.ReadU8(c.S3 + 132);
            c.V0 = 1;
            if (c.V1 != c.V0) {
                c.A0 = c.S6 + 4;
            }
            else {
                c.A0 = c.S6 + 4;
                c.A0 = c.S5 + 4;
                c.A1 = 512;
                c.A2 = 8;
                c.RA = 0x801D31FCu;
                StepTowards_no0(c, m);
                c.A0 = c.S5 + 6;
                c.A1 = 256;
                c.A2 = 8;
                c.RA = 0x801D320Cu;
                StepTowards_no0(c, m);
                c.A0 = c.S6 + 4;
            }
            c.A1 = 0;
            c.A2 = 16;
            c.RA = 0x801D321Cu;
            StepTowards_no0(c, m);
            c.A0 = c.S6 + 6;
            c.A1 = 0;
            c.A2 = 16;
            c.RA = 0x801D322Cu;
            StepTowards_no0(c, m);
            c.A0 = c.S5;
            c.RA = 0x801D3234u;
            func_us_801D26CC_no0(c, m);
            c.A0 = c.S6;
            c.RA = 0x801D323Cu;
            func_us_801D274C_no0(c, m);
            goto tickCooldownForward;
            swingForward:
            c.S5 = c.S3 + 136;
            c.S6 = c.S3 + 156;
            c.A0 = c.S3 + 140;
            c.A1 = 224;
            c.A2 = 24;
            c.S0 = mem.ReadU32(c.S3);
            c.V0 = 1;
            mem.WriteU8(c.S3 + 132, (byte)c.V0);
            c.RA = 0x801D3268u;
            StepTowards_no0(c, m);
            c.S1 = c.V0;
            c.A0 = c.S3 + 142;
            c.A1 = unchecked((uint)(-256));
            c.A2 = 24;
            c.RA = 0x801D327Cu;
            StepTowards_no0(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S5;
            c.RA = 0x801D3288u;
            func_us_801D26CC_no0(c, m);
            c.S2 = mem.ReadU32(c.S3 + 156);
            c.V0 = mem.ReadU32(c.S3);
            c.V1 = mem.ReadU32(c.S2);
            // The other arm's entity is moved by however far the boss's X changed during that
            // call.
            c.S0 = c.V0 - c.S0;
            c.A0 = c.S0 + c.V1;
            mem.WriteU32(c.S2, c.A0);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2);
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.A1 = mem.ReadU16(c.S3 + 20);
            if (c.A1 == 0) {
                c.S0 = c.V1 - c.V0;
            }
            else {
                c.S0 = c.V1 - c.V0;
                c.S0 = (uint)(-(int)c.S0);
            }
            // The gap is measured along the facing, negated when +20 is nonzero. Until it is under
            // 7, the entity is pulled by 2.0 per frame (0xFFFE0000 or 0x20000 in 16.16).
            c.V0 = (int)c.S0 < 7 ? 1u : 0;
            if (c.V0 == 0) {
                if (c.A1 == 0) {
                    c.V0 = 0xFFFE0000u;
                }
                else {
                    c.V0 = 0xFFFE0000u;
                    c.V0 = 131072;
                }
                c.V0 = c.A0 + c.V0;
                mem.WriteU32(c.S2, c.V0);
            }
            else {
                c.S1 = c.S1 + 1;
            }
            c.A0 = c.S6;
            c.A1 = 1;
            c.RA = 0x801D32F0u;
            func_us_801D27C4_no0(c, m);
            c.V0 = 3;
            if (c.S1 != c.V0) {
                goto tickCooldownForward;
            }
            // On completion the routine at 0x801CC658 gets 1607, +132 flips and the step becomes
            // 3.
            c.A0 = 1607;
            c.RA = 0x801D3304u;
            Dispatcher.Call(c, m, 0x801CC658u);
            c.V1 = mem.ReadU16(c.S3 + 46);
            c.V0 = mem.ReadU8(c.S3 + 132);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 ^ 1;
            mem.WriteU8(c.S3 + 132, (byte)c.V0);
            mem.WriteU16(c.S3 + 46, (ushort)c.V1);
            goto tickCooldownForward;
            swingBackForward:
            c.S6 = c.S3 + 136;
            c.A0 = c.S3 + 160;
            c.A1 = unchecked((uint)(-320));
            c.S0 = mem.ReadU32(c.S3);
            c.A2 = 16;
            mem.WriteU8(c.S3 + 132, (byte)0);
            c.RA = 0x801D333Cu;
            StepTowards_no0(c, m);
            c.S1 = c.V0;
            c.A0 = c.S3 + 162;
            c.A1 = unchecked((uint)(-128));
            c.A2 = 16;
            c.RA = 0x801D3350u;
            StepTowards_no0(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S5;
            c.RA = 0x801D335Cu;
            func_us_801D26CC_no0(c, m);
            c.S2 = mem.ReadU32(c.S3 + 136);
            c.V0 = mem.ReadU32(c.S3);
            c.V1 = mem.ReadU32(c.S2);
            c.S0 = c.V0 - c.S0;
            c.A0 = c.S0 + c.V1;
            mem.WriteU32(c.S2, c.A0);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2);
            c.A1 = mem.ReadU16(c.S3 + 20);
            if (c.A1 == 0) {
                c.S0 = c.V1 - c.V0;
            }
            else {
                c.S0 = c.V1 - c.V0;
                c.S0 = (uint)(-(int)c.S0);
            }
            c.V0 = (int)c.S0 < 22 ? 1u : 0;
            if (c.V0 != 0) {
                if (c.A1 == 0) {
                    c.V0 = 0xFFFE0000u;
                }
                else {
                    c.V0 = 0xFFFE0000u;
                    c.V0 = 65536;
                }
                c.V0 = c.V0 | 32768;
                c.V0 = c.A0 + c.V0;
                mem.WriteU32(c.S2, c.V0);
            }
            else {
                c.S1 = c.S1 + 1;
            }
            c.A0 = c.S6;
            c.A1 = 0;
            c.RA = 0x801D33C8u;
            func_us_801D27C4_no0(c, m);
            c.V0 = 3;
            if (c.S1 != c.V0) {
                c.A0 = 1913;
                goto tickCooldownForward;
            }
            c.A0 = 1913;
            c.V0 = mem.ReadU8(c.S3 + 132);
            c.V0 = c.V0 ^ 1;
            mem.WriteU8(c.S3 + 132, (byte)c.V0);
            c.RA = 0x801D33E8u;
            Dispatcher.Call(c, m, 0x801CC658u);
            c.V0 = mem.ReadU16(c.S3 + 46);
            c.V0 = c.V0 - 1;
            storeStepForward:
            mem.WriteU16(c.S3 + 46, (ushort)c.V0);
            tickCooldownForward:
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 128);
            if (c.V0 != 0) {
                c.V1 = c.V0;
                goto decCooldown;
            }
            c.V1 = c.V0;
            c.S0 = mem.ReadU16(c.S3 + 20);
            mem.WriteU16(c.S3 + 46, (ushort)0);
            c.RA = 0x801D3414u;
            GetSideToPlayer_no0(c, m);
            c.V0 = c.V0 & 1;
            if (c.S0 == c.V0) {
                c.V0 = 4;
                goto setStateTurn;
            }
            c.V0 = 4;
            c.V0 = 9;
            goto setStateRetreat;
            L_801D3428:
            c.A0 = c.S3 + 740;
            c.A1 = 2048;
            c.A2 = 32;
            c.RA = 0x801D3438u;
            StepTowards_no0(c, m);
            c.V0 = mem.ReadU8(c.S3 + 134);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S3 + 716);
                c.V0 = c.V0 - 8;
                mem.WriteU16(c.S3 + 716, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 384 ? 1u : 0;
                if (c.V0 != 0) {
                    mem.WriteU8(c.S3 + 134, (byte)0);
                }
            }
            else {
                c.V0 = mem.ReadU16(c.S3 + 716);
                c.V0 = c.V0 + 8;
                mem.WriteU16(c.S3 + 716, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 513 ? 1u : 0;
                if (c.V0 == 0) {
                    c.V0 = 1;
                    mem.WriteU8(c.S3 + 134, (byte)c.V0);
                }
            }
            // This mirrors the check above with the bounds swapped per facing. Crossing sets state
            // 5, so states 5 and 6 hand over to each other at the bounds.
            c.A0 = 0x80070000u;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 12430);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.V0 = mem.ReadU16(c.S3 + 48);
            c.S0 = c.A0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 8080;
            c.A0 = mem.ReadU16(c.S3 + 20);
            if (c.A0 == 0) {
                c.V0 = c.V0 + c.V1;
            }
            else {
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)(short)mem.ReadU16(c.V0);
                c.V0 = (int)c.S0 < (int)c.V0 ? 1u : 0;
                goto checkEdgeBack;
            }
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 2);
            c.V0 = (int)c.V0 < (int)c.S0 ? 1u : 0;
            checkEdgeBack:
            if (c.V0 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                mem.WriteU16(c.S3 + 46, (ushort)c.V0);
                c.V0 = 5;
                mem.WriteU16(c.S3 + 44, (ushort)c.V0);
                goto L_801D4224;
            }
            c.V1 = mem.ReadU16(c.S3 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (int)c.V1 < 2 ? 1u : 0;
            }
            else {
                c.V0 = (int)c.V1 < 2 ? 1u : 0;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto tickCooldownBack;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto swingBack;
                    }
                    c.V0 = 3;
                    if (c.V1 == c.V0) {
                        c.S5 = c.S3 + 136;
                        goto swingReturnBack;
                    }
                    c.S5 = c.S3 + 136;
                    goto tickCooldownBack;
                }
                c.V0 = mem.ReadU16(c.S3 + 46);
                c.V1 = 64;
                mem.WriteU16(c.S3 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S3 + 46, (ushort)c.V0);
            }
            c.V0 = mem.ReadU8(c.S3 + 132);
            if (c.V0 != 0) {
                c.S5 = c.S3 + 136;
            }
            else {
                c.S5 = c.S3 + 136;
                c.S5 = c.S3 + 156;
                c.S6 = c.S3 + 136;
                goto pickArmsBack;
            }
            c.S6 = c.S3 + 156;
            pickArmsBack:
            c.S2 = mem.ReadU32(c.S6);
            c.V0 = mem.ReadU8(c.S2 + 133);
            if (c.V0 != 0) {
                c.S2 = mem.ReadU32(c.S5);
                c.V0 = mem.ReadU8(c.S2 + 133);
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16(c.S3 + 46);
                    c.V0 = c.V0 + 1;
                    goto storeStepBack;
                }
                c.V0 = mem.ReadU8(c.S3 + 132);
                c.V0 = c.V0 ^ 1;
                mem.WriteU8(c.S3 + 132, (byte)c.V0);
            }
            c.V1 = mem.ReadU8(c.S3 + 132);
            c.V0 = 1;
            if (c.V1 != c.V0) {
                c.A1 = 512;
            }
            else {
                c.A1 = 512;
                c.A0 = c.S5 + 4;
                c.A2 = 8;
                c.RA = 0x801D35E0u;
                StepTowards_no0(c, m);
                c.A0 = c.S5 + 6;
                c.A1 = 256;
                c.A2 = 8;
                c.RA = 0x801D35F0u;
                StepTowards_no0(c, m);
            }
            c.A0 = c.S6 + 4;
            c.A1 = 0;
            c.A2 = 16;
            c.RA = 0x801D3600u;
            StepTowards_no0(c, m);
            c.A0 = c.S6 + 6;
            c.A1 = 0;
            c.A2 = 16;
            c.RA = 0x801D3610u;
            StepTowards_no0(c, m);
            c.A0 = c.S5;
            c.RA = 0x801D3618u;
            func_us_801D26CC_no0(c, m);
            c.A0 = c.S6;
            c.RA = 0x801D3620u;
            func_us_801D274C_no0(c, m);
            goto tickCooldownBack;
            // Backward step 2: both second-arm offsets go to 0 by 32. The nudge is 0.75 (49152 or
            // 0xFFFF4000) while the gap is 17 or more. Completion calls with 1913 and moves to
            // step 3 without flipping +132.
            swingBack:
            c.S5 = c.S3 + 156;
            c.S6 = c.S3 + 136;
            c.A0 = c.S3 + 160;
            c.A1 = 0;
            c.S0 = mem.ReadU32(c.S3);
            c.A2 = 32;
            mem.WriteU8(c.S3 + 132, (byte)0);
            c.RA = 0x801D3648u;
            StepTowards_no0(c, m);
            c.S1 = c.V0;
            c.A0 = c.S3 + 162;
            c.A1 = 0;
            c.A2 = 32;
            c.RA = 0x801D365Cu;
            StepTowards_no0(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S5;
            c.RA = 0x801D3668u;
            func_us_801D26CC_no0(c, m);
            c.S2 = mem.ReadU32(c.S3 + 136);
            c.V0 = mem.ReadU32(c.S3);
            c.V1 = mem.ReadU32(c.S2);
            c.S0 = c.V0 - c.S0;
            c.A0 = c.S0 + c.V1;
            mem.WriteU32(c.S2, c.A0);
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2);
            c.A1 = mem.ReadU16(c.S3 + 20);
            if (c.A1 == 0) {
                c.S0 = c.V1 - c.V0;
            }
            else {
                c.S0 = c.V1 - c.V0;
                c.S0 = (uint)(-(int)c.S0);
            }
            c.V0 = (int)c.S0 < 17 ? 1u : 0;
            if (c.V0 == 0) {
                if (c.A1 == 0) {
                    c.V0 = 0xFFFF0000u;
                }
                else {
                    c.V0 = 0xFFFF0000u;
                    c.V0 = c.V0 | 16384;
                    goto applyNudgeBack;
                }
                c.V0 = 49152;
                applyNudgeBack:
                c.V0 = c.A0 + c.V0;
                mem.WriteU32(c.S2, c.V0);
            }
            else {
                c.S1 = c.S1 + 1;
            }
            c.A0 = c.S6;
            c.A1 = 0;
            c.RA = 0x801D36D8u;
            func_us_801D27C4_no0(c, m);
            c.V0 = 3;
            if (c.S1 != c.V0) {
                goto tickCooldownBack;
            }
            c.A0 = 1913;
            c.RA = 0x801D36ECu;
            Dispatcher.Call(c, m, 0x801CC658u);
            c.V0 = mem.ReadU16(c.S3 + 46);
            c.V0 = c.V0 + 1;
            goto storeStepBack;
            // Step 3: S5 is the +136 record. The nudge is 1.0 (0x10000 or 0xFFFF0000) while the
            // gap is under 12. Completion calls with 1913 and returns to step 2.
            swingReturnBack:
            c.S6 = c.S3 + 156;
            c.A0 = c.S3 + 140;
            c.A1 = 448;
            c.A2 = 24;
            c.S0 = mem.ReadU32(c.S3);
            c.V0 = 1;
            mem.WriteU8(c.S3 + 132, (byte)c.V0);
            c.RA = 0x801D3718u;
            StepTowards_no0(c, m);
            c.S1 = c.V0;
            c.A0 = c.S3 + 142;
            c.A1 = 384;
            c.A2 = 24;
            c.RA = 0x801D372Cu;
            StepTowards_no0(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S5;
            c.RA = 0x801D3738u;
            func_us_801D26CC_no0(c, m);
            c.S2 = mem.ReadU32(c.S3 + 156);
            c.V0 = mem.ReadU32(c.S3);
            c.V1 = mem.ReadU32(c.S2);
            c.S0 = c.V0 - c.S0;
            c.A0 = c.S0 + c.V1;
            mem.WriteU32(c.S2, c.A0);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2);
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.A1 = mem.ReadU16(c.S3 + 20);
            if (c.A1 == 0) {
                c.S0 = c.V1 - c.V0;
            }
            else {
                c.S0 = c.V1 - c.V0;
                c.S0 = (uint)(-(int)c.S0);
            }
            c.V0 = (int)c.S0 < 12 ? 1u : 0;
            if (c.V0 != 0) {
                if (c.A1 == 0) {
                    c.V0 = 65536;
                }
                else {
                    c.V0 = 65536;
                    c.V0 = 0xFFFF0000u;
                }
                c.V0 = c.A0 + c.V0;
                mem.WriteU32(c.S2, c.V0);
            }
            else {
                c.S1 = c.S1 + 1;
            }
            c.A0 = c.S6;
            c.A1 = 1;
            c.RA = 0x801D37A0u;
            func_us_801D27C4_no0(c, m);
            c.V0 = 3;
            if (c.S1 != c.V0) {
                goto tickCooldownBack;
            }
            c.A0 = 1913;
            c.RA = 0x801D37B4u;
            Dispatcher.Call(c, m, 0x801CC658u);
            c.V0 = mem.ReadU16(c.S3 + 46);
            c.V0 = c.V0 - 1;
            storeStepBack:
            mem.WriteU16(c.S3 + 46, (ushort)c.V0);
            tickCooldownBack:
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 128);
            if (c.V0 == 0) {
                c.V1 = c.V0;
                goto chooseTurn;
            }
            c.V1 = c.V0;
            // Shared by the forward and backward states; the timer counts down here only when
            // nonzero.
            decCooldown:
            c.V0 = c.V1 - 1;
            mem.WriteU16(c.S3 + 128, (ushort)c.V0);
            goto L_801D4224;
            chooseTurn:
            c.S0 = mem.ReadU16(c.S3 + 20);
            mem.WriteU16(c.S3 + 46, (ushort)0);
            c.RA = 0x801D37ECu;
            GetSideToPlayer_no0(c, m);
            c.V0 = c.V0 & 1;
            if (c.S0 != c.V0) {
                c.V0 = 9;
                goto setStateRetreat;
            }
            c.V0 = 9;
            c.V0 = 4;
            setStateTurn:
            mem.WriteU16(c.S3 + 44, (ushort)c.V0);
            goto L_801D4224;
            setStateRetreat:
            mem.WriteU16(c.S3 + 44, (ushort)c.V0);
            goto L_801D4224;
            L_801D380C:
            c.V0 = mem.ReadU8(c.S3 + 132);
            if (c.V0 != 0) {
                c.S5 = c.S3 + 136;
            }
            else {
                c.S5 = c.S3 + 136;
                c.S5 = c.S3 + 156;
                c.S6 = c.S3 + 136;
                goto runLeapStep;
            }
            c.S6 = c.S3 + 156;
            runLeapStep:
            c.V1 = mem.ReadU16(c.S3 + 46);
            if (c.V1 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.A0 = c.S3 + 740;
                    goto leap;
                }
                c.A0 = c.S3 + 740;
                goto turnHeadLeap;
            }
            // Leap start: X speed +8 is 0.75 (49152) for facing 0 and -0.75 (0xFFFF4000)
            // otherwise. Y speed +12 is 0.5, and hold-off +176 is 80. The same frame falls into
            // the leap motion.
            c.V0 = mem.ReadU16(c.S3 + 20);
            if (c.V0 == 0) {
                c.V0 = 0xFFFF0000u;
            }
            else {
                c.V0 = 0xFFFF0000u;
                c.V0 = c.V0 | 16384;
                goto setLeapVelocity;
            }
            c.V0 = 49152;
            setLeapVelocity:
            mem.WriteU32(c.S3 + 8, c.V0);
            c.V0 = 32768;
            mem.WriteU32(c.S3 + 12, c.V0);
            c.V0 = mem.ReadU16(c.S3 + 46);
            c.V1 = 80;
            mem.WriteU16(c.S3 + 176, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S3 + 46, (ushort)c.V0);
            leap:
            c.V0 = mem.ReadU32(c.S3);
            c.V1 = mem.ReadU32(c.S3 + 8);
            c.A0 = mem.ReadU32(c.S3 + 12);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S3, c.V0);
            c.V0 = mem.ReadU32(c.S3 + 4);
            c.V1 = mem.ReadU32(c.S3 + 12);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.S3 + 4, c.V0);
            // Y speed loses 1/256 of itself each frame through an arithmetic shift; for example,
            // 32768 becomes 32640.
            c.V0 = (uint)((int)c.V1 >> 8);
            c.A0 = mem.ReadU16(c.S3 + 20);
            c.V1 = c.V1 - c.V0;
            if (c.A0 == 0) {
                mem.WriteU32(c.S3 + 12, c.V1);
            }
            else {
                mem.WriteU32(c.S3 + 12, c.V1);
                c.V0 = mem.ReadU32(c.S3 + 8);
                c.V0 = c.V0 + 8192;
                goto storeLeapVelocityX;
            }
            c.V0 = mem.ReadU32(c.S3 + 8);
            c.V0 = c.V0 - 8192;
            storeLeapVelocityX:
            mem.WriteU32(c.S3 + 8, c.V0);
            // X speed moves by 8192 per frame against its starting sign. After 12 frames it equals
            // the negative of its start, and the boss goes to state 6 at step 0. The test is exact
            // equality on the magnitude, which holds for a start of ±49152 with steps of 8192.
            c.V0 = mem.ReadU32(c.S3 + 8);
            c.V1 = 49152;
            if ((int)c.V0 < 0) {
                c.V0 = (uint)(-(int)c.V0);
            }
            if (c.V0 != c.V1) {
                c.A0 = c.S5;
            }
            else {
                c.A0 = c.S5;
                c.V0 = 6;
                mem.WriteU16(c.S3 + 46, (ushort)0);
                mem.WriteU16(c.S3 + 44, (ushort)c.V0);
            }
            c.A1 = 0;
            c.RA = 0x801D390Cu;
            func_us_801D27C4_no0(c, m);
            c.A0 = c.S6;
            c.A1 = 0;
            c.RA = 0x801D3918u;
            func_us_801D27C4_no0(c, m);
            // The leap, and any step above 1, ends by stepping +740 toward 2240 by 48.
            c.A0 = c.S3 + 740;
            turnHeadLeap:
            c.A1 = 2240;
            goto stepHead;
            L_801D3924:
            c.V0 = mem.ReadU8(c.S3 + 132);
            if (c.V0 != 0) {
                c.S5 = c.S3 + 136;
            }
            else {
                c.S5 = c.S3 + 136;
                c.S5 = c.S3 + 156;
                c.S6 = c.S3 + 136;
                goto runRaiseStep;
            }
            c.S6 = c.S3 + 156;
            runRaiseStep:
            c.V1 = mem.ReadU16(c.S3 + 46);
            c.S0 = 1;
            if (c.V1 == c.S0) {
                c.V0 = (int)c.V1 < 2 ? 1u : 0;
            }
            else {
                c.V0 = (int)c.V1 < 2 ? 1u : 0;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto pickArmsRaise;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto raise;
                    }
                    c.V0 = 3;
                    if (c.V1 != c.V0) {
                        goto pickArmsRaise;
                    }
                    goto sway;
                }
                // Raise step 0: when both arm entities have +133 set, child +940's state (S3+984)
                // becomes 8, +132 clears and the step goes to 1. When only S6's has it, +132 flips
                // and the step stays 0. Otherwise the S6 arm eases to 0/0 by 12.
                c.S2 = mem.ReadU32(c.S6);
                c.V0 = mem.ReadU8(c.S2 + 133);
                if (c.V0 == 0) {
                    c.A0 = c.S6 + 4;
                }
                else {
                    c.A0 = c.S6 + 4;
                    c.S2 = mem.ReadU32(c.S5);
                    c.V0 = mem.ReadU8(c.S2 + 133);
                    if (c.V0 == 0) {
                        c.V0 = 8;
                    }
                    else {
                        c.V0 = 8;
                        mem.WriteU16(c.S3 + 984, (ushort)c.V0);
                        c.V0 = 1;
                        mem.WriteU8(c.S3 + 132, (byte)0);
                        mem.WriteU16(c.S3 + 46, (ushort)c.V0);
                        goto pickArmsRaise;
                    }
                    c.V0 = mem.ReadU8(c.S3 + 132);
                    mem.WriteU16(c.S3 + 46, (ushort)0);
                    c.V0 = c.V0 ^ 1;
                    mem.WriteU8(c.S3 + 132, (byte)c.V0);
                    goto pickArmsRaise;
                }
                c.A1 = 0;
                c.A2 = 12;
                c.RA = 0x801D39ECu;
                StepTowards_no0(c, m);
                c.A0 = c.S6 + 6;
                c.A1 = 0;
                c.A2 = 12;
                c.RA = 0x801D39FCu;
                StepTowards_no0(c, m);
                c.V0 = mem.ReadU8(c.S3 + 132);
                if (c.V0 != c.S0) {
                    c.A1 = 512;
                    goto pickArmsRaiseTested;
                }
                c.A1 = 512;
                c.A0 = c.S5 + 4;
                c.A2 = 8;
                c.RA = 0x801D3A18u;
                StepTowards_no0(c, m);
                c.A0 = c.S5 + 6;
                c.A1 = 256;
                c.A2 = 8;
                c.RA = 0x801D3A28u;
                StepTowards_no0(c, m);
                goto pickArmsRaise;
            }
            // Step 1 moves four fields of the child at +564. Only the first three results are
            // summed, so +716 does not gate the move to step 2.
            c.A0 = c.S3 + 692;
            c.A1 = 2176;
            c.A2 = 60;
            c.RA = 0x801D3A40u;
            StepTowards_no0(c, m);
            c.S1 = c.V0;
            c.A0 = c.S3 + 714;
            c.A1 = 2304;
            c.A2 = 72;
            c.RA = 0x801D3A54u;
            StepTowards_no0(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S3 + 712;
            c.A1 = 640;
            c.A2 = 32;
            c.RA = 0x801D3A68u;
            StepTowards_no0(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S3 + 716;
            c.A1 = 768;
            c.A2 = 32;
            c.RA = 0x801D3A7Cu;
            StepTowards_no0(c, m);
            c.V0 = 3;
            if (c.S1 != c.V0) {
                goto pickArmsRaise;
            }
            c.V0 = mem.ReadU16(c.S3 + 46);
            c.V0 = c.V0 + 1;
            goto storeRaiseStep;
            raise:
            c.V0 = 3072;
            mem.WriteU16(c.S3 + 694, (ushort)c.V0);
            c.V0 = 192;
            mem.WriteU16(c.S3 + 698, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 46);
            c.V1 = 9;
            mem.WriteU16(c.S3 + 608, (ushort)c.V1);
            mem.WriteU16(c.S3 + 984, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            storeRaiseStep:
            mem.WriteU16(c.S3 + 46, (ushort)c.V0);
            goto pickArmsRaise;
            sway:
            c.V0 = mem.ReadU8(c.S3 + 134);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S3 + 716);
                c.V0 = c.V0 - 2;
                mem.WriteU16(c.S3 + 716, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 752 ? 1u : 0;
                if (c.V0 != 0) {
                    mem.WriteU8(c.S3 + 134, (byte)0);
                }
            }
            else {
                c.V0 = mem.ReadU16(c.S3 + 716);
                c.V0 = c.V0 + 2;
                mem.WriteU16(c.S3 + 716, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 785 ? 1u : 0;
                if (c.V0 != 0) {
                    c.V0 = 1;
                }
                else {
                    c.V0 = 1;
                    mem.WriteU8(c.S3 + 134, (byte)c.V0);
                }
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 696);
            c.V0 = (int)c.V0 < 233 ? 1u : 0;
            if (c.V0 != 0) {
                c.A1 = 128;
            }
            else {
                c.A1 = 128;
                c.A0 = c.S5 + 4;
                c.A2 = 24;
                c.RA = 0x801D3B44u;
                StepTowards_no0(c, m);
                c.A0 = c.S5 + 6;
                c.A1 = 0;
                c.A2 = 24;
                c.RA = 0x801D3B54u;
                StepTowards_no0(c, m);
                c.A0 = c.S5;
                c.RA = 0x801D3B5Cu;
                func_us_801D26CC_no0(c, m);
                c.A0 = c.S6 + 4;
                c.A1 = 832;
                c.A2 = 16;
                c.RA = 0x801D3B6Cu;
                StepTowards_no0(c, m);
                c.A0 = c.S6 + 6;
                c.A1 = 64;
                c.A2 = 16;
                c.RA = 0x801D3B7Cu;
                StepTowards_no0(c, m);
                c.A0 = c.S6;
                c.RA = 0x801D3B84u;
                func_us_801D274C_no0(c, m);
            }
            pickArmsRaise:
            c.V0 = mem.ReadU8(c.S3 + 132);
            // This is entered with V0 already holding +132 from the step 0 path.
            pickArmsRaiseTested:
            if (c.V0 != 0) {
                c.S5 = c.S3 + 136;
            }
            else {
                c.S5 = c.S3 + 136;
                c.S5 = c.S3 + 156;
                c.S6 = c.S3 + 136;
                goto updateArms;
            }
            c.S6 = c.S3 + 156;
            goto updateArms;
            L_801D3BA8:
            c.S5 = c.S3 + 156;
            c.S6 = c.S3 + 136;
            c.V1 = mem.ReadU16(c.S3 + 46);
            if (c.V1 == 0) {
                c.S2 = c.S3 + 564;
            }
            else {
                c.S2 = c.S3 + 564;
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L_801D4224;
                }
                goto updateArms;
            }
            // S2 is the child at +564. +712 falls by 64 while +714 is under 1280, clamped to 0
            // once the halfword is zero or negative. Child +150 drops by 160 per frame. Once it is
            // under 1408, child +86 becomes 18 and child +128 drops by 232. Under 896 the step
            // advances.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 714);
            c.V0 = (int)c.V0 < 1280 ? 1u : 0;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S3 + 712);
                c.V0 = c.V0 - 64;
                mem.WriteU16(c.S3 + 712, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 <= 0) {
                    mem.WriteU16(c.S3 + 712, (ushort)0);
                }
            }
            c.V0 = mem.ReadU16(c.S2 + 150);
            c.V0 = c.V0 - 160;
            mem.WriteU16(c.S2 + 150, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 1408 ? 1u : 0;
            if (c.V0 == 0) {
                c.V1 = 18;
            }
            else {
                c.V1 = 18;
                c.V0 = mem.ReadU16(c.S2 + 128);
                mem.WriteU16(c.S2 + 86, (ushort)c.V1);
                c.V0 = c.V0 - 232;
                mem.WriteU16(c.S2 + 128, (ushort)c.V0);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 128);
            c.V0 = (int)c.V0 < 896 ? 1u : 0;
            if (c.V0 == 0) {
                c.A0 = c.S5 + 4;
            }
            else {
                c.A0 = c.S5 + 4;
                c.V0 = mem.ReadU16(c.S3 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S3 + 46, (ushort)c.V0);
            }
            c.A1 = unchecked((uint)(-640));
            c.A2 = 64;
            c.RA = 0x801D3C6Cu;
            StepTowards_no0(c, m);
            c.A0 = c.S5 + 6;
            c.A1 = unchecked((uint)(-640));
            c.A2 = 64;
            c.RA = 0x801D3C7Cu;
            StepTowards_no0(c, m);
            c.S0 = mem.ReadU32(c.S3);
            c.A0 = c.S5;
            c.RA = 0x801D3C88u;
            func_us_801D26CC_no0(c, m);
            c.S2 = mem.ReadU32(c.S6);
            c.V0 = mem.ReadU32(c.S3);
            c.V1 = mem.ReadU8(c.S2 + 133);
            if (c.V1 == 0) {
                c.S0 = c.V0 - c.S0;
            }
            else {
                c.S0 = c.V0 - c.S0;
                // +128 works as a one-shot latch here. The puff spawner runs only while it is zero
                // and then sets it to 1. It is cleared when the S6 entity's +133 is zero. Puff
                // offsets mirror with facing: A3 -12 and last stack argument 4 for facing 0, A3 12
                // and -4 otherwise.
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 128);
                if (c.V0 != 0) {
                    c.A0 = c.V0;
                }
                else {
                    c.A0 = c.V0;
                    c.V1 = mem.ReadU16(c.S3 + 20);
                    c.V0 = c.A0 + 1;
                    if (c.V1 == 0) {
                        mem.WriteU16(c.S3 + 128, (ushort)c.V0);
                    }
                    else {
                        mem.WriteU16(c.S3 + 128, (ushort)c.V0);
                        c.A0 = c.S2;
                        c.A1 = 3;
                        c.A2 = 3;
                        c.A3 = 12;
                        c.V0 = 4;
                        mem.WriteU32(c.SP + 16, c.V0);
                        c.V0 = 3;
                        mem.WriteU32(c.SP + 20, c.V0);
                        c.V0 = unchecked((uint)(-4));
                        mem.WriteU32(c.SP + 24, c.V0);
                        goto spawnPuff;
                    }
                    c.A0 = c.S2;
                    c.A1 = 3;
                    c.A2 = 3;
                    c.A3 = unchecked((uint)(-12));
                    c.V1 = 4;
                    c.V0 = 3;
                    mem.WriteU32(c.SP + 16, c.V1);
                    mem.WriteU32(c.SP + 20, c.V0);
                    mem.WriteU32(c.SP + 24, c.V1);
                    spawnPuff:
                    c.RA = 0x801D3D18u;
                    EntityGreyPuffSpawner_no0(c, m);
                }
                // The boss's X change across func_us_801D26CC_no0 is added to the S6 entity only
                // while its +133 is set.
                c.A0 = c.S6;
                c.V0 = mem.ReadU32(c.S2);
                c.A1 = 0;
                c.V0 = c.S0 + c.V0;
                mem.WriteU32(c.S2, c.V0);
                c.RA = 0x801D3D30u;
                func_us_801D27C4_no0(c, m);
                c.A0 = c.S3 + 740;
                goto stepHeadSlow;
            }
            c.A0 = c.S6;
            c.RA = 0x801D3D40u;
            func_us_801D274C_no0(c, m);
            mem.WriteU16(c.S3 + 128, (ushort)0);
            c.A0 = c.S3 + 740;
            stepHeadSlow:
            c.A1 = 1536;
            stepHead:
            c.A2 = 48;
            c.RA = 0x801D3D54u;
            StepTowards_no0(c, m);
            goto L_801D4224;
            L_801D3D5C:
            c.S5 = c.S3 + 156;
            c.S6 = c.S3 + 136;
            c.A0 = c.S3 + 160;
            c.A1 = 0;
            c.A2 = 32;
            c.RA = 0x801D3D74u;
            StepTowards_no0(c, m);
            c.A0 = c.S3 + 162;
            c.A1 = unchecked((uint)(-64));
            c.A2 = 32;
            c.RA = 0x801D3D84u;
            StepTowards_no0(c, m);
            c.A0 = c.S3 + 140;
            c.A1 = 256;
            c.A2 = 16;
            c.RA = 0x801D3D94u;
            StepTowards_no0(c, m);
            c.A0 = c.S3 + 142;
            c.A1 = 0;
            c.A2 = 16;
            c.RA = 0x801D3DA4u;
            StepTowards_no0(c, m);
            c.A0 = c.S3 + 740;
            c.A1 = 1984;
            c.A2 = 32;
            c.RA = 0x801D3DB4u;
            StepTowards_no0(c, m);
            c.A0 = c.S5;
            c.RA = 0x801D3DBCu;
            func_us_801D26CC_no0(c, m);
            c.A0 = c.S6;
            c.RA = 0x801D3DC4u;
            func_us_801D274C_no0(c, m);
            c.V1 = mem.ReadU16(c.S3 + 46);
            if (c.V1 == 0) {
                c.S2 = c.S3 + 564;
            }
            else {
                c.S2 = c.S3 + 564;
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.A0 = c.S3 + 692;
                    goto finishRecover;
                }
                c.A0 = c.S3 + 692;
                goto L_801D4224;
            }
            // Recover step 0: if +712 reaches its target while child +86 is not yet 2, that result
            // is dropped, child +86 becomes 2 and +712 restarts at 1024. The step advances only
            // when +712 and +714 both finish in the same frame. Child +148 and +150 are then set
            // to 512 and -512.
            c.A0 = c.S3 + 712;
            c.A1 = 1536;
            c.A2 = 64;
            c.RA = 0x801D3DF8u;
            StepTowards_no0(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0) {
                c.A0 = c.S2 + 150;
            }
            else {
                c.A0 = c.S2 + 150;
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 650);
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 2;
                }
                else {
                    c.V0 = 2;
                    c.S1 = 0;
                    mem.WriteU16(c.S3 + 650, (ushort)c.V0);
                    c.V0 = 1024;
                    mem.WriteU16(c.S3 + 712, (ushort)c.V0);
                }
            }
            c.A1 = 1536;
            c.A2 = 32;
            c.RA = 0x801D3E30u;
            StepTowards_no0(c, m);
            c.S1 = c.S1 + c.V0;
            c.V0 = 2;
            if (c.S1 != c.V0) {
                c.V0 = 512;
                goto L_801D4224;
            }
            c.V0 = 512;
            mem.WriteU16(c.S2 + 148, (ushort)c.V0);
            c.V0 = unchecked((uint)(-512));
            mem.WriteU16(c.S2 + 150, (ushort)c.V0);
            goto advanceStep;
            finishRecover:
            c.A1 = 384;
            c.A2 = 32;
            c.RA = 0x801D3E5Cu;
            StepTowards_no0(c, m);
            c.S1 = c.V0;
            c.A0 = c.S3 + 712;
            c.A1 = 256;
            c.A2 = 8;
            c.RA = 0x801D3E70u;
            StepTowards_no0(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S3 + 714;
            c.A1 = unchecked((uint)(-448));
            c.A2 = 16;
            c.RA = 0x801D3E84u;
            StepTowards_no0(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S3 + 716;
            c.A1 = 384;
            c.A2 = 16;
            c.RA = 0x801D3E98u;
            StepTowards_no0(c, m);
            c.V0 = 3;
            if (c.S1 != c.V0) {
                c.S0 = 3;
                goto L_801D4224;
            }
            c.S0 = 3;
            mem.WriteU16(c.S3 + 44, (ushort)c.S0);
            mem.WriteU16(c.S3 + 46, (ushort)0);
            c.RA = 0x801D3EB0u;
            GetSideToPlayer_no0(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            mem.WriteU16(c.S3 + 20, (ushort)c.V0);
            mem.WriteU16(c.S3 + 984, (ushort)c.S0);
            goto L_801D4224;
            L_801D3EC4:
            c.V0 = mem.ReadU8(c.S3 + 132);
            if (c.V0 != 0) {
                c.S5 = c.S3 + 136;
            }
            else {
                c.S5 = c.S3 + 136;
                c.S5 = c.S3 + 156;
                c.S6 = c.S3 + 136;
                goto runTurnStep;
            }
            c.S6 = c.S3 + 156;
            runTurnStep:
            c.V1 = mem.ReadU16(c.S3 + 46);
            if (c.V1 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto updateArms;
                }
                goto waitTurn;
            }
            // Turn step 0 flips facing and moves the S5 entity's whole X by 32: -32 when the new
            // facing differs from +132, +32 when it matches. Only halfword +2 is written, so the
            // fraction is kept. Timer +128 is set to 16.
            c.V0 = mem.ReadU16(c.S3 + 20);
            c.V0 = c.V0 ^ 1;
            mem.WriteU16(c.S3 + 20, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S3 + 20);
            c.V0 = mem.ReadU8(c.S3 + 132);
            c.S2 = mem.ReadU32(c.S5);
            if (c.V1 != c.V0) {
                c.V0 = mem.ReadU16(c.S2 + 2);
                c.V0 = c.V0 - 32;
            }
            else {
                c.V0 = mem.ReadU16(c.S2 + 2);
                c.V0 = c.V0 + 32;
            }
            mem.WriteU16(c.S2 + 2, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 46);
            c.V1 = 16;
            mem.WriteU16(c.S3 + 128, (ushort)c.V1);
            goto nextStep;
            waitTurn:
            c.V0 = mem.ReadU16(c.S3 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S3 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V0 = 3;
                goto updateArms;
            }
            c.V0 = 3;
            mem.WriteU16(c.S3 + 46, (ushort)0);
            mem.WriteU16(c.S3 + 44, (ushort)c.V0);
            goto updateArms;
            L_801D3F7C:
            c.V0 = mem.ReadU8(c.S3 + 132);
            if (c.V0 != 0) {
                c.S5 = c.S3 + 136;
            }
            else {
                c.S5 = c.S3 + 136;
                c.S5 = c.S3 + 156;
                c.S6 = c.S3 + 136;
                goto runDeathStep;
            }
            c.S6 = c.S3 + 156;
            runDeathStep:
            c.V1 = mem.ReadU16(c.S3 + 46);
            // Death steps use a second table at 0x801C0000+5740, indexed by step*4 for steps 0 to
            // 5. Step 6 or more only runs the part update.
            c.V0 = c.V1 < 6 ? 1u : 0;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_801D4224;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 5740);
            uint switchVal_1 = c.V0;
            if (switchVal_1 <= 0x801D4060u) {
                if (switchVal_1 == 0x801D3FC8u) goto L_801D3FC8;
                if (switchVal_1 == 0x801D3FF8u) goto L_801D3FF8;
                if (switchVal_1 == 0x801D4060u) goto L_801D4060;
            }
            else {
                if (switchVal_1 == 0x801D4098u) goto L_801D4098;
                if (switchVal_1 == 0x801D4118u) goto L_801D4118;
                if (switchVal_1 == 0x801D416Cu) goto L_801D416C;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L_801D3FC8:
            c.S2 = c.S3;
            c.S4 = 9;
            while (true) {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S2 + 60, (ushort)0);
                c.S4 = c.S4 - 1;
                if ((int)c.S4 < 0) {
                    break;
                }
                c.S2 = c.S2 + 188;
            }
            c.S2 = c.S2 + 188;
            c.V1 = 3;
            // S3+984 gets 3 and then 18, so only 18 remains. The step is set to 3, and the same
            // frame falls into the next case.
            mem.WriteU16(c.S3 + 608, (ushort)c.V1);
            mem.WriteU16(c.S3 + 984, (ushort)c.V1);
            c.V0 = 18;
            mem.WriteU16(c.S3 + 46, (ushort)c.V1);
            mem.WriteU16(c.S3 + 984, (ushort)c.V0);
            L_801D3FF8:
            c.A0 = c.S3 + 692;
            c.A1 = 2048;
            c.A2 = 160;
            c.RA = 0x801D4008u;
            StepTowards_no0(c, m);
            c.S1 = c.V0;
            c.A0 = c.S3 + 714;
            c.A1 = 2048;
            c.A2 = 160;
            c.RA = 0x801D401Cu;
            StepTowards_no0(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S3 + 712;
            c.A1 = 0;
            c.A2 = 128;
            c.RA = 0x801D4030u;
            StepTowards_no0(c, m);
            c.S1 = c.S1 + c.V0;
            c.A0 = c.S5;
            c.RA = 0x801D403Cu;
            func_us_801D26CC_no0(c, m);
            c.A0 = c.S6;
            c.RA = 0x801D4044u;
            func_us_801D274C_no0(c, m);
            c.V0 = 3;
            // Completes when all three results sum to 3. Child +940's state then becomes 16 and
            // the step becomes 2.
            if (c.S1 != c.V0) {
                c.V0 = 16;
                goto L_801D4224;
            }
            c.V0 = 16;
            mem.WriteU16(c.S3 + 984, (ushort)c.V0);
            c.V0 = 2;
            mem.WriteU16(c.S3 + 46, (ushort)c.V0);
            goto L_801D4224;
            L_801D4060:
            c.V0 = mem.ReadU8(c.S3 + 135);
            if (c.V0 == 0) {
                goto updateArms;
            }
            c.V0 = mem.ReadU16(c.S3 + 46);
            nextStep:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S3 + 46, (ushort)c.V0);
            updateArms:
            c.A0 = c.S5;
            c.RA = 0x801D4088u;
            func_us_801D26CC_no0(c, m);
            c.A0 = c.S6;
            c.RA = 0x801D4090u;
            func_us_801D274C_no0(c, m);
            goto L_801D4224;
            L_801D4098:
            c.A2 = c.SP + 40;
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S3 + 2);
            c.V0 = mem.ReadU32(c.S3 + 4);
            c.A1 = mem.ReadU32(c.S3 + 12);
            c.V1 = mem.ReadU32(c.S3 + 12);
            c.V0 = c.V0 + c.A1;
            mem.WriteU32(c.S3 + 4, c.V0);
            c.A1 = (uint)(short)mem.ReadU16(c.S3 + 6);
            c.V1 = c.V1 + 1024;
            mem.WriteU32(c.S3 + 12, c.V1);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 16;
            c.RA = 0x801D40D8u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 40);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.A0 = c.S5;
            }
            else {
                c.A0 = c.S5;
                c.V0 = mem.ReadU16(c.S3 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S3 + 46, (ushort)c.V0);
            }
            c.A1 = 0;
            c.RA = 0x801D4104u;
            func_us_801D27C4_no0(c, m);
            c.A0 = c.S6;
            c.A1 = 0;
            c.RA = 0x801D4110u;
            func_us_801D27C4_no0(c, m);
            goto L_801D4224;
            L_801D4118:
            c.S1 = mem.ReadU32(c.S3 + 124);
            if (c.S1 == 0) {
                c.V0 = 8;
            }
            else {
                c.V0 = 8;
                do {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                    c.S1 = mem.ReadU32(c.S1);
                } while (c.S1 != 0);
            }
            c.A0 = 1684;
            c.V0 = 16;
            mem.WriteU16(c.S3 + 420, (ushort)c.V0);
            mem.WriteU16(c.S3 + 232, (ushort)c.V0);
            c.V0 = 48;
            mem.WriteU16(c.S3 + 128, (ushort)c.V0);
            c.RA = 0x801D4158u;
            Dispatcher.Call(c, m, 0x801CC658u);
            advanceStep:
            c.V0 = mem.ReadU16(c.S3 + 46);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S3 + 46, (ushort)c.V0);
            goto L_801D4224;
            L_801D416C:
            c.V0 = mem.ReadU16(c.S3 + 128);
            c.V1 = c.V0 - 1;
            c.V0 = c.V1 << 16;
            if (c.V0 != 0) {
                mem.WriteU16(c.S3 + 128, (ushort)c.V1);
            }
            else {
                mem.WriteU16(c.S3 + 128, (ushort)c.V1);
                c.S2 = c.S3;
                c.S4 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S2;
                    c.RA = 0x801D4194u;
                    DestroyEntity_no0(c, m);
                    c.S4 = c.S4 + 1;
                    c.V0 = (int)c.S4 < 9 ? 1u : 0;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S2 = c.S2 + 188;
                }
                c.S2 = c.S2 + 188;
                goto epilogue;
            }
            // Every fourth count (low two bits zero) spawns one entity. Starting from 48, spawns
            // happen at 44, 40, ..., 4, eleven in all.
            c.V0 = c.V1 & 3;
            if (c.V0 == 0) {
                c.S0 = (uint)(short)mem.ReadU16(c.S3 + 2);
                c.S1 = (uint)(short)mem.ReadU16(c.S3 + 6);
                c.RA = 0x801D41C8u;
                Random_no0(c, m);
                // The low 5 bits of Random_no0 give 0..31, so each spawn lands within -16..+15 of
                // the boss on that axis.
                c.V0 = c.V0 & 31;
                c.V1 = c.S0 - 16;
                c.S0 = c.V1 + c.V0;
                c.RA = 0x801D41D8u;
                Random_no0(c, m);
                c.V1 = c.S1 - 16;
                c.V0 = c.V0 & 31;
                c.S1 = c.V1 + c.V0;
                c.A0 = 0x80080000u;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801D41F4u;
                AllocEntity_no0(c, m);
                c.S2 = c.V0;
                // A null from AllocEntity_no0 skips the spawn for this count only.
                if (c.S2 == 0) {
                    c.A0 = 2;
                }
                else {
                    c.A0 = 2;
                    c.A1 = c.S2;
                    c.RA = 0x801D4208u;
                    CreateEntityFromCurrentEntity_no0(c, m);
                    c.V0 = 1;
                    mem.WriteU16(c.S2 + 48, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S3 + 36);
                    mem.WriteU16(c.S2 + 2, (ushort)c.S0);
                    mem.WriteU16(c.S2 + 6, (ushort)c.S1);
                    // The spawned entity's +36 is the boss's +36 plus 8.
                    c.V0 = c.V0 + 8;
                    mem.WriteU16(c.S2 + 36, (ushort)c.V0);
                }
            }
        }
        // Every state that does not leave early ends here. There are two passes, one per arm
        // record: +136, then +156, 20 bytes apart. S6 walks the record's +6 halfword, so S6-2 is
        // its +4 and S6+10 its +16 table pointer. S1 starts at the chain head in +124 and moves
        // two links per pass, so the chain must hold at least the four records filled at init.
        L_801D4224:
        c.S1 = mem.ReadU32(c.S3 + 124);
        c.S7 = c.S3 + 136;
        c.S4 = 0;
        c.S6 = c.S3 + 142;
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = c.S3;
            c.S2 = mem.ReadU32(c.S7);
            c.S5 = mem.ReadU32(c.S6 + 10);
            c.A1 = (uint)(short)mem.ReadU16(c.S6 - 2);
            c.A2 = (uint)(short)mem.ReadU16(c.S5 + 2);
            c.S0 = c.S7 + 8;
            // SP+16/20/24 carry the fifth to seventh arguments. They lie below the register save
            // area, which starts at SP+112.
            mem.WriteU32(c.SP + 16, c.A1);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 2);
            c.A3 = c.S0;
            mem.WriteU32(c.SP + 24, c.S1);
            mem.WriteU32(c.SP + 20, c.V0);
            c.RA = 0x801D4264u;
            func_us_801D2424_no0(c, m);
            // If bit 15 of the boss's +22 is set, its low 12 bits go into +14 of the first record
            // of each pair. Otherwise 556 is used.
            c.V1 = mem.ReadU16(c.S3 + 22);
            c.V0 = c.V1 & 32768;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 4095;
            }
            else {
                c.V0 = c.V1 & 4095;
                c.V0 = 556;
            }
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.A0 = c.S0;
            c.A1 = unchecked((uint)(-4));
            // SP+32 is passed as A3 here and becomes A0 of the next func_us_801D2424_no0 call.
            c.A3 = c.SP + 32;
            c.S0 = (uint)(short)mem.ReadU16(c.S6);
            c.S1 = mem.ReadU32(c.S1);
            c.A2 = c.S0;
            c.RA = 0x801D429Cu;
            func_801CD78C_no0(c, m);
            c.A0 = c.SP + 32;
            c.A2 = (uint)(short)mem.ReadU16(c.S5 + 6);
            c.A1 = c.S0;
            mem.WriteU32(c.SP + 16, c.A1);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 6);
            c.A3 = c.S2;
            mem.WriteU32(c.SP + 24, c.S1);
            mem.WriteU32(c.SP + 20, c.V0);
            c.RA = 0x801D42C0u;
            func_us_801D2424_no0(c, m);
            // The same rule applies to the second record, with 555 as the default.
            c.V1 = mem.ReadU16(c.S3 + 22);
            c.V0 = c.V1 & 32768;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 4095;
            }
            else {
                c.V0 = c.V1 & 4095;
                c.V0 = 555;
            }
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.S4 = c.S4 + 1;
            c.S6 = c.S6 + 20;
            c.V0 = (int)c.S4 < 2 ? 1u : 0;
            if (c.V0 == 0) {
                break;
            }
            c.S7 = c.S7 + 20;
        }
        c.S7 = c.S7 + 20;
        // Init failure and the final destruction jump here directly, skipping the part update.
        epilogue:
        c.RA = mem.ReadU32(c.SP + 144);
        c.S7 = mem.ReadU32(c.SP + 140);
        c.S6 = mem.ReadU32(c.SP + 136);
        c.S5 = mem.ReadU32(c.SP + 132);
        c.S4 = mem.ReadU32(c.SP + 128);
        c.S3 = mem.ReadU32(c.SP + 124);
        c.S2 = mem.ReadU32(c.SP + 120);
        c.S1 = mem.ReadU32(c.SP + 116);
        c.S0 = mem.ReadU32(c.SP + 112);
        c.SP = c.SP + 152;
    }
#endif
}
