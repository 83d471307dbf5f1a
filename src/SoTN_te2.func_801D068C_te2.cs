/*
 * Runs one frame of a multi-step entity, with entity fields read through PSMemory at byte offsets
 * from the entity pointer. The step halfword at +44 indexes the jump table at 0x801C1070, and the
 * loaded code address selects a label that updates velocity, animation, spawned children or a
 * slot. Several steps act only while bit 0 of the word at 0x8003C854 is clear, and they count
 * those ticks in the byte at +128. A slot taken through the function pointer at 0x8003C6B4 is
 * handed back through the one at 0x8003C6B0, and flag 0x800000 in +52 is set while it is held.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_te2 {
    /// <summary>
    /// Runs one frame for the entity whose pointer arrives in A0. The halfword at +44 is the step,
    /// and a jump table turns it into the code to run. Every path ends by restoring the saved
    /// registers, by destroying the entity, or by handing control to another routine.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801D068C_te2(CpuContext c, IMemory m) {
          // All loads and stores below go through this PSMemory view, with each address formed as
          // a 32-bit uint sum of a register and an offset.
          PSMemory ps = m as PSMemory;
            // Scratch for the 64-bit products of the unsigned and signed multiplies below. Their
            // low and high halves are copied into LO and HI, where the following code reads them.
            ulong unsignedProduct;
            long signedProduct;
            // Reserves a 40-byte stack frame. S0, S1 and RA are saved at +24, +28 and +32, and
            // L_801D098C reloads them from the same offsets.
            c.SP = (uint)(c.SP - 40);
            ps.WriteU32(c.SP + 24, c.S0);
            // From here on, S0 holds the entity pointer for the steps that use it, which frees A0
            // to carry call arguments.
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 32, c.RA);
            ps.WriteU32(c.SP + 28, c.S1);
            // When bit 0x100 of the flags word at +52 is set, the entity is turned into an
            // explosion and no step runs this frame.
            c.V0 = ps.ReadU32(c.S0 + 52);
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 == 0) {
                c.A0 = 1;
                goto L_801D06C4;
            }
            // The explosion call gets A0 = 1 and A1 = 0. Afterwards control jumps straight to the
            // register restore, so the step at +44 is neither read nor changed on this frame.
            c.A0 = 1;
            c.A1 = 0x0;
            c.RA = 0x801D06BC;
            TE2_EntityExplosionSpawn(c, m);
            goto L_801D098C;
        L_801D06C4:
            c.V0 = (uint)(short)ps.ReadU16(c.S0 + 124);
            c.V1 = c.V0;
            if (c.V1 == 0) {
                goto L_801D06E0;
            }
            c.V0 = c.V1 - 1;
            ps.WriteU16(c.S0 + 124, (ushort)c.V0);
            ps.WriteU16(c.S0 + 60, 0x0);
            goto L_801D06E8;
        L_801D06E0:
            c.V0 = 0x3;
            ps.WriteU16(c.S0 + 60, (ushort)c.V0);
        L_801D06E8:
            c.V1 = (uint)(ps.ReadU16(c.S0 + 44));
            // The step is read unsigned and only values 0 to 4 have table entries. Any larger
            // value skips straight to the register restore.
            c.V0 = (uint)(c.V1 < 0x5 ? 1 : 0);
            if (c.V0 == 0) {
                // The shift runs on both paths so that V0 holds step × 4 either way, but only the
                // in-range path uses it.
                c.V0 = c.V1 << 2;
                goto L_801D098C;
            }
            c.V0 = c.V1 << 2;
            // Each table entry at 0x801C1070 is a 4-byte code address, so the step is multiplied
            // by 4. For example, step 3 reads 0x801C107C.
            c.At = 0x801C0000;
            c.At = (uint)(c.At + c.V0);
            c.V0 = (uint)(ps.ReadU32(c.At + 4208));
            // The loaded word is compared with code addresses. Each match jumps to the label that
            // carries the same address in its name, so each label stands for one table target.
            switch (c.V0) {
                case 0x801D0718: goto L_801D0718;
                case 0x801D076C: goto L_801D076C;
                case 0x801D07B4: goto L_801D07B4;
                case 0x801D07C4: goto L_801D07C4;
                case 0x801D091C: goto L_801D091C;
                case 0x801D0A1C: goto L_801D0A1C;
                case 0x801D0A60: goto L_801D0A60;
                case 0x801D0BC0: goto L_801D0BC0;
                case 0x801D0D80: goto L_801D0D80;
                case 0x801D0E6C: goto L_801D0E6C;
                case 0x801D0FF4: goto L_801D0FF4;
                case 0x801D1138: goto L_801D1138;
                case 0x801D11A8: goto L_801D11A8;
                case 0x801D11F4: goto L_801D11F4;
                case 0x801D1388: goto L_801D1388;
                case 0x801D1498: goto L_801D1498;
                case 0x801D1570: goto L_801D1570;
                case 0x801D158C: goto L_801D158C;
                case 0x801D15D4: goto L_801D15D4;
                case 0x801D1790: goto L_801D1790;
                case 0x801D1824: goto L_801D1824;
                case 0x801D185C: goto L_801D185C;
                case 0x801D1904: goto L_801D1904;
            }
            // A table entry that is not one of the labels above is run through the runtime
            // dispatcher, and this call returns right after it.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        L_801D0718:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x09D0);
            c.RA = 0x801D0728;
            TE2_InitializeEntity(c, m);
            c.V0 = (uint)(ps.ReadU16(c.S0 + 48));
            // Animation 0x10 is written to +86 on both paths. With bit 0 of +48 set, the entity
            // also gets facing 1, X velocity 0x140 and Y velocity 0xA0, and goes directly to step
            // 2. With the bit clear, it goes to step 1 and keeps its velocity.
            c.V1 = 0x10;
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 != 0) {
                goto L_801D0748;
            }
            ps.WriteU16(c.S0 + 86, (ushort)c.V1);
            goto L_801D0764;
        L_801D0748:
            ps.WriteU16(c.S0 + 86, (ushort)c.V1);
            c.V0 = 0x1;
            ps.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = 0x140;
            ps.WriteU32(c.S0 + 8, c.V0);
            c.V0 = 0xA0;
            ps.WriteU32(c.S0 + 12, c.V0);
            c.V0 = 0x2;
            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_801D098C;
        L_801D0764:
            c.V0 = 0x1;
            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_801D098C;
        L_801D076C:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x1CC4);
            c.A1 = c.S0;
            c.RA = 0x801D077C;
            TE2_AnimateEntity(c, m);
            c.RA = 0x801D0784;
            TE2_UpdateFacingDirection(c, m);
            c.RA = 0x801D078C;
            TE2_GetDistanceToPlayerX(c, m);
            // Both compares are signed. Only a distance under 0x60 leads on to the func_801C6094
            // check, and only a result under 0x40 from that check moves the entity to step 3. On
            // any other frame the step stays at 1.
            c.V0 = (uint)((int)c.V0 < 0x60 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_801D098C;
            }
            c.RA = 0x801D07A0;
            func_801C6094(c, m);
            c.V0 = (uint)((int)c.V0 < 0x40 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0x3;
                goto L_801D098C;
            }
            c.V0 = 0x3;
            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_801D098C;
        L_801D07B4:
            ps.WriteU16(c.S0 + 36, 0x0);
            c.RA = 0x801D07BC;
            func_801C610C(c, m);
            goto L_801D098C;
        L_801D07C4:
            c.RA = 0x801D07CC;
            // Step 3 chooses the next move as an index from 0 to 4. That index picks the velocity
            // and the sound, and the step then advances to 4.
            TE2_UpdateFacingDirection(c, m);
            // While the halfword at +68 is 1, 2 or 3, move 2 is forced and no random number is
            // drawn. The values 0 and 4 or more fall through to the random choice.
            c.V0 = (uint)(ps.ReadU16(c.S0 + 68));
            if (c.V0 == 0) {
                c.V0 = (uint)(c.V0 < 0x4 ? 1 : 0);
                goto L_801D07EC;
            }
            c.V0 = (uint)(c.V0 < 0x4 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_801D07EC;
            }
        // Shared exit for move 2. A value of 1, 2 or 3 at +68 lands here, and so do two random
        // cases: r = 2 when near, and r = 1 in the middle range.
        L_801D07E0:
            Interrupts.Poll(c, m);
            c.A0 = 0x2;
            goto L_801D08AC;
        L_801D07EC:
            c.RA = 0x801D07F4;
            Random_te2(c, m);
            // Draws a random number r from 0 to 7.
            c.S1 = (uint)(c.V0 & 7);
            c.RA = 0x801D07FC;
            TE2_GetDistanceToPlayerX(c, m);
            // The distance is kept in A1 for both range compares, and the low byte of r is kept in
            // V1.
            c.A1 = c.V0;
            // The distance compares below are unsigned, so any value with the top bit set counts
            // as far. When the distance is under 0x50: r of 0 or 1 gives move 3, r of 2 gives move
            // 2, r of 3 gives move 1, and r from 4 to 7 gives move 0.
            c.V0 = (uint)(c.A1 < 0x50 ? 1 : 0);
            if (c.V0 == 0) {
                c.V1 = (uint)(c.S1 & 255);
                goto L_801D0848;
            }
            c.V1 = (uint)(c.S1 & 255);
            c.V0 = 0x2;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 0x3 ? 1 : 0);
                goto L_801D07E0;
            }
            c.V0 = (uint)((int)c.V1 < 0x3 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 0x3;
                goto L_801D0830;
            }
            c.V0 = 0x3;
            if (c.V1 == c.V0) {
                c.A0 = 0x1;
                goto L_801D08AC;
            }
            c.A0 = 0x1;
            c.A0 = 0x0;
            goto L_801D08AC;
        L_801D0830:
            if ((int)c.V1 < 0) {
                c.A0 = 0x0;
                goto L_801D08AC;
            }
            c.A0 = 0x0;
            c.A0 = 0x3;
            goto L_801D08AC;
        L_801D0848:
            c.V0 = (uint)(c.A1 < 0x80 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 0x1;
                goto L_801D08A8;
            }
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                goto L_801D07E0;
            }
            c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_801D0874;
            }
            if (c.V1 == 0) {
                c.A0 = 0x3;
                goto L_801D08AC;
            }
            c.A0 = 0x3;
            goto L_801D0884;
        L_801D0874:
            c.V0 = 0x2;
            if (c.V1 == c.V0) {
                c.A0 = 0x0;
                goto L_801D08AC;
            }
            c.A0 = 0x0;
        L_801D0884:
            c.V0 = (uint)(ps.ReadU16(c.S0 + 20));
            c.V1 = 0x80070000;
            c.V1 = (uint)(ps.ReadU16(c.V1 + 11932));
            c.V0 = c.V0 ^ c.V1;
            c.V0 = (uint)(c.V0 < 0x1 ? 1 : 0);
            c.A0 = c.V0;
            goto L_801D08AC;
        L_801D08A8:
            c.A0 = 0x4;
        L_801D08AC:
            c.V0 = c.A0 << 2;
            c.V1 = (uint)(ps.ReadU16(c.S0 + 20));
            c.At = 0x80180000;
            c.At = (uint)(c.At + c.V0);
            c.A1 = (uint)(ps.ReadU32(c.At + 7324));
            // The table X is stored as is when the facing at +20 is nonzero, and negated when it
            // is 0.
            if (c.V1 != 0) {
                c.V0 = 0x0 - c.A1;
                goto L_801D08D0;
            }
            c.V0 = 0x0 - c.A1;
            ps.WriteU32(c.S0 + 8, c.V0);
            goto L_801D08D4;
        L_801D08D0:
            ps.WriteU32(c.S0 + 8, c.A1);
        L_801D08D4:
            c.V1 = (uint)(c.A0 & 255);
            c.V0 = c.V1 << 2;
            c.At = 0x80180000;
            c.At = (uint)(c.At + c.V0);
            c.V0 = (uint)(ps.ReadU32(c.At + 7344));
            ps.WriteU32(c.S0 + 12, c.V0);
            c.V0 = 0x1;
            // Move 1 plays sound 1715, moves 0 and 2 play sound 1716, and moves 3 and 4 play none.
            // A0 is loaded before each test, so the chosen id is already in place when the call is
            // reached.
            if (c.V1 == c.V0) {
                c.A0 = 1715;
                goto L_801D0900;
            }
            c.A0 = 1715;
            if (c.V1 == 0) {
                c.A0 = 1716;
                goto L_801D0900;
            }
            c.A0 = 1716;
            c.V0 = 0x2;
            if (c.V1 != c.V0) {
                goto L_801D0908;
            }
        L_801D0900:
            c.RA = 0x801D0908;
            TE2_PlaySfxPositional(c, m);
        L_801D0908:
            c.V0 = (uint)(ps.ReadU16(c.S0 + 44));
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_801D098C;
        L_801D091C:
            c.V1 = (uint)(ps.ReadU32(c.S0 + 12));
            // Chooses the animation from the Y velocity. Adding 0x3FFF and comparing unsigned
            // against 0x7FFF keeps values from -0x3FFF to 0x3FFF, which get 0x13. For example,
            // 0x2000 becomes 0x5FFF and passes, while 0x4000 becomes 0x7FFF and fails. Larger
            // positive values get 0x12 and more negative ones get 0x14.
            c.V0 = (uint)(c.V1 + 0x3FFF);
            c.V0 = (uint)(c.V0 < 0x7FFF ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = 0x13;
                goto L_801D0944;
            }
            if ((int)c.V1 >= 0) {
                c.A0 = 0x12;
                goto L_801D0944;
            }
            c.A0 = 0x12;
            c.A0 = 0x14;
        L_801D0944:
            ps.WriteU16(c.S0 + 86, (ushort)c.A0);
            // A0 = 0x80181CD0 is passed to the routine at 0x801C61AC, and only bit 0 of its result
            // is used.
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x1CD0);
            c.RA = 0x801D095C;
            // When bit 0 of the result is set, the move has finished and the entity returns to
            // step 3 to choose again.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C61AC);
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 == 0) {
                c.V0 = 0x3;
                goto L_801D096C;
            }
            c.V0 = 0x3;
            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
        L_801D096C:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x1CE0);
            c.A1 = 0x3;
            c.RA = 0x801D097C;
            // The vertical check runs before the horizontal one, each with its own descriptor and
            // mode argument.
            TE2_CheckFieldCollisionY(c, m);
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x1CEC);
            c.A1 = 0x2;
            c.RA = 0x801D098C;
            TE2_CheckFieldCollision(c, m);
        L_801D098C:
            c.RA = (uint)(ps.ReadU32(c.SP + 32));
            c.S1 = (uint)(ps.ReadU32(c.SP + 28));
            c.S0 = (uint)(ps.ReadU32(c.SP + 24));
            c.SP = (uint)(c.SP + 40);
            return;
        L_801D0A1C:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x09E8);
            c.RA = 0x801D0A2C;
            TE2_InitializeEntity(c, m);
            c.A0 = 0x23;
            c.A1 = c.S1;
            c.A2 = (uint)(c.S1 + 188);
            c.RA = 0x801D0A3C;
            TE2_CreateEntityFromEntity(c, m);
            // +60, +132 and the byte at +129 start at 0. The step at 0x801D1138 counts +132 up to
            // 0x1F1, and +129 decides whether that step's random roll may enter step 7.
            ps.WriteU16(c.S1 + 60, 0x0);
            ps.WriteU16(c.S1 + 132, 0x0);
            ps.WriteU8(c.S1 + 129, 0);
            c.RA = 0x801D0A4C;
            TE2_GetSideToPlayer(c, m);
            // The facing is the opposite of bit 0 of TE2_GetSideToPlayer's result. For example,
            // side 1 gives facing 0.
            c.V0 = (uint)(c.V0 & 1);
            c.V0 = (uint)(c.V0 ^ 1);
            ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            // +96 is cleared, and control leaves through L_801D15D4 without changing the step.
            ps.WriteU32(c.S1 + 96, 0x0);
            goto L_801D15D4;
        L_801D0A60:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x1D28);
            c.RA = 0x801D0A70;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C61AC);
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 == 0) {
                c.A0 = 0x4;
                goto L_801D15D4;
            }
            c.A0 = 0x4;
            c.V0 = (uint)(ps.ReadU16(c.S1 + 44));
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            // Calls through the function pointer stored at 0x8003C6B4 with A0 = 4 and A1 = 1. The
            // low 16 bits of the result, sign-extended, are the slot index. An index of -1
            // destroys this entity without building the effect.
            c.V0 = 0x80040000;
            c.V0 = (uint)(ps.ReadU32(c.V0 - 14668));
            c.A1 = 0x1;
            c.RA = 0x801D0AA0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L_801D1560;
            }
            // The slot address is 0x80086A9C plus index × 52, built as ((index×3)×4 + index)×4.
            // For example, index 2 gives 0x80086A9C + 104.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = (uint)(c.V1 + 27292);
            c.A2 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(ps.ReadU32(c.S1 + 52));
            c.V1 = 0x800000;
            // Keeps the index at +100 and the slot address at +124, and sets flag 0x800000 in +52.
            // The release paths below recover the index from +124 and clear this same flag.
            ps.WriteU32(c.S1 + 100, c.A0);
            ps.WriteU32(c.S1 + 124, c.A2);
            c.V0 = (uint)(c.V0 | c.V1);
            ps.WriteU32(c.S1 + 52, c.V0);
            // Within the slot, halfword pairs at +8/+10, +20/+22, +32/+34 and +44/+46 are the four
            // corner coordinates, and a byte triple sits 4 bytes before each pair. In this setup
            // the first two triples are 0x80 and the last two are 0x42.
            c.V0 = 18;
            // Slot +26 gets 18 and slot +14 gets 524. The byte pairs right after the four corner
            // pairs, at +12, +24, +36 and +48, get 0x80/0x80, 0xA0/0x80, 0x80/0xA8 and 0xA0/0xA8.
            ps.WriteU16(c.A2 + 26, (ushort)c.V0);
            c.V0 = 524;
            ps.WriteU16(c.A2 + 14, (ushort)c.V0);
            c.V0 = 0x80;
            c.V1 = 0xA0;
            ps.WriteU8(c.A2 + 24, (byte)c.V1);
            ps.WriteU8(c.A2 + 48, (byte)c.V1);
            c.V1 = 0xA8;
            ps.WriteU8(c.A2 + 12, (byte)c.V0);
            ps.WriteU8(c.A2 + 36, (byte)c.V0);
            ps.WriteU8(c.A2 + 13, (byte)c.V0);
            ps.WriteU8(c.A2 + 25, (byte)c.V0);
            ps.WriteU8(c.A2 + 6, (byte)c.V0);
            ps.WriteU8(c.A2 + 5, (byte)c.V0);
            ps.WriteU8(c.A2 + 4, (byte)c.V0);
            ps.WriteU8(c.A2 + 18, (byte)c.V0);
            ps.WriteU8(c.A2 + 17, (byte)c.V0);
            ps.WriteU8(c.A2 + 16, (byte)c.V0);
            c.V0 = 0x42;
            ps.WriteU8(c.A2 + 37, (byte)c.V1);
            ps.WriteU8(c.A2 + 49, (byte)c.V1);
            ps.WriteU8(c.A2 + 30, (byte)c.V0);
            ps.WriteU8(c.A2 + 29, (byte)c.V0);
            ps.WriteU8(c.A2 + 28, (byte)c.V0);
            ps.WriteU8(c.A2 + 42, (byte)c.V0);
            ps.WriteU8(c.A2 + 41, (byte)c.V0);
            ps.WriteU8(c.A2 + 40, (byte)c.V0);
            // The halfword at slot +38 is set to the entity's +36 plus 2, and bits 0x6 are ORed
            // into slot +50.
            c.V0 = (uint)(ps.ReadU16(c.S1 + 36));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 50));
            c.V0 = (uint)(c.V0 + 2);
            c.V1 = (uint)(c.V1 | 6);
            ps.WriteU16(c.A2 + 38, (ushort)c.V0);
            ps.WriteU16(c.A2 + 50, (ushort)c.V1);
            // All four X values start at the entity X (+2) plus 1.
            c.V0 = (uint)(ps.ReadU16(c.S1 + 2));
            c.V0 = (uint)(c.V0 + 1);
            ps.WriteU16(c.A2 + 8, (ushort)c.V0);
            ps.WriteU16(c.A2 + 44, (ushort)c.V0);
            ps.WriteU16(c.A2 + 32, (ushort)c.V0);
            ps.WriteU16(c.A2 + 20, (ushort)c.V0);
            // The first two Y values are Y+20 and the last two are Y+22, so the shape starts as a
            // 2-pixel strip.
            c.V0 = (uint)(ps.ReadU16(c.S1 + 6));
            c.V0 = (uint)(c.V0 + 20);
            ps.WriteU16(c.A2 + 10, (ushort)c.V0);
            c.V0 = (uint)(ps.ReadU16(c.S1 + 6));
            c.V0 = (uint)(c.V0 + 22);
            ps.WriteU16(c.A2 + 34, (ushort)c.V0);
            c.V0 = (uint)(ps.ReadU16(c.A2 + 10));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 34));
            ps.WriteU16(c.A2 + 22, (ushort)c.V0);
            ps.WriteU16(c.A2 + 46, (ushort)c.V1);
            goto L_801D15D4;
        L_801D0BC0:
            c.V0 = 0x80040000;
            c.V0 = (uint)(ps.ReadU32(c.V0 - 14252));
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 != 0) {
                c.V0 = 0x10;
                goto L_801D15D4;
            }
            c.V0 = 0x10;
            // At exactly timer 0x10, X0 jumps by 8: it moves down when the facing is nonzero and
            // up when the facing is 0.
            c.V1 = (uint)(ps.ReadU8(c.S1 + 128));
            c.A2 = (uint)(ps.ReadU32(c.S1 + 124));
            if (c.V1 != c.V0) {
                goto L_801D0C08;
            }
            c.V0 = (uint)(ps.ReadU16(c.S1 + 20));
            if (c.V0 == 0) {
                goto L_801D0BFC;
            }
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V0 = c.V0 - 8;
            goto L_801D0C04;
        L_801D0BFC:
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V0 = (uint)(c.V0 + 8);
        L_801D0C04:
            ps.WriteU16(c.A2 + 8, (ushort)c.V0);
        L_801D0C08:
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V0 = (uint)(c.V0 < 0x10 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_801D0C78;
            }
            c.V0 = (uint)(ps.ReadU16(c.S1 + 20));
            if (c.V0 == 0) {
                goto L_801D0C40;
            }
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 20));
            c.V0 = (uint)(c.V0 + 1);
            c.V1 = (uint)(c.V1 - 1);
            goto L_801D0C50;
        L_801D0C40:
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 20));
            c.V0 = (uint)(c.V0 - 1);
            c.V1 = (uint)(c.V1 + 1);
        L_801D0C50:
            ps.WriteU16(c.A2 + 8, (ushort)c.V0);
            ps.WriteU16(c.A2 + 20, (ushort)c.V1);
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 20));
            ps.WriteU16(c.A2 + 32, (ushort)c.V0);
            ps.WriteU16(c.A2 + 44, (ushort)c.V1);
            goto L_801D0CD0;
        L_801D0C78:
            c.V0 = (uint)(ps.ReadU16(c.A2 + 22));
            c.V0 = (uint)(c.V0 - 1);
            ps.WriteU16(c.A2 + 22, (ushort)c.V0);
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V0 = (uint)(c.V0 < 0x20 ? 1 : 0);
            if (c.V0 != 0) {
                goto L_801D0CA4;
            }
            c.V0 = (uint)(ps.ReadU16(c.A2 + 10));
            c.V0 = (uint)(c.V0 - 1);
            ps.WriteU16(c.A2 + 10, (ushort)c.V0);
        L_801D0CA4:
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V0 = (uint)(c.V0 < 0x36 ? 1 : 0);
            if (c.V0 != 0) {
                goto L_801D0CD0;
            }
            c.V0 = (uint)(ps.ReadU16(c.A2 + 22));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 10));
            c.V0 = (uint)(c.V0 + 1);
            c.V1 = (uint)(c.V1 - 1);
            ps.WriteU16(c.A2 + 22, (ushort)c.V0);
            ps.WriteU16(c.A2 + 10, (ushort)c.V1);
        L_801D0CD0:
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V0 = (uint)(c.V0 < 0x3D ? 1 : 0);
            if (c.V0 != 0) {
                goto L_801D0D08;
            }
            c.V0 = (uint)(ps.ReadU16(c.S1 + 20));
            if (c.V0 == 0) {
                goto L_801D0CFC;
            }
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V0 = (uint)(c.V0 + 1);
            goto L_801D0D04;
        L_801D0CFC:
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V0 = (uint)(c.V0 - 1);
        L_801D0D04:
            ps.WriteU16(c.A2 + 8, (ushort)c.V0);
        L_801D0D08:
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V0 = (uint)(c.V0 + 1);
            ps.WriteU8(c.S1 + 128, (byte)c.V0);
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V0 = (uint)(c.V0 << 1);
            c.V0 = (uint)(c.V0 + 4);
            ps.WriteU8(c.A2 + 30, (byte)c.V0);
            ps.WriteU8(c.A2 + 29, (byte)c.V0);
            ps.WriteU8(c.A2 + 28, (byte)c.V0);
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V0 = (uint)(c.V0 << 1);
            c.V0 = (uint)(c.V0 + 4);
            ps.WriteU8(c.A2 + 42, (byte)c.V0);
            ps.WriteU8(c.A2 + 41, (byte)c.V0);
            ps.WriteU8(c.A2 + 40, (byte)c.V0);
            // At tick 0x3E (62) the timer resets and the step advances. The step value was read
            // before the timer was cleared.
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V0 = (uint)(c.V0 < 0x3E ? 1 : 0);
            if (c.V0 != 0) {
                goto L_801D15D4;
            }
            c.V0 = (uint)(ps.ReadU16(c.S1 + 44));
            ps.WriteU8(c.S1 + 128, 0x0);
            goto L_801D1378;
        L_801D0D80:
            c.V0 = 0xAAAA0000;
            c.A0 = 0x80040000;
            c.A0 = (uint)(ps.ReadU32(c.A0 - 14252));
            c.V0 = (uint)(c.V0 | 0xAAAB);
            unsignedProduct = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)unsignedProduct;
            c.HI = (uint)(unsignedProduct >> 32);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 2;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            if (c.A0 != c.V0) {
                c.V0 = 0x6;
                goto L_801D15D4;
            }
            c.V0 = 0x6;
            c.A2 = (uint)(ps.ReadU32(c.S1 + 124));
            c.V1 = (uint)(ps.ReadU16(c.S1 + 20));
            // +46 is set to 6 on each acting frame, on both facing paths.
            if (c.V1 == 0) {
                ps.WriteU16(c.S1 + 46, (ushort)c.V0);
                goto L_801D0DE0;
            }
            ps.WriteU16(c.S1 + 46, (ushort)c.V0);
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V0 = (uint)(c.V0 + 1);
            goto L_801D0DE8;
        L_801D0DE0:
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V0 = (uint)(c.V0 - 1);
        L_801D0DE8:
            ps.WriteU16(c.A2 + 8, (ushort)c.V0);
            // Each acting frame moves X0 by one. The timer lets five such frames pass (old values
            // 0 to 4) before the slot is released.
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V1 = (uint)(c.V0 + 1);
            c.V0 = (uint)(c.V0 < 0x4 ? 1 : 0);
            if (c.V0 != 0) {
                ps.WriteU8(c.S1 + 128, (byte)c.V1);
                goto L_801D15D4;
            }
            ps.WriteU8(c.S1 + 128, (byte)c.V1);
            // Multiplying the slot offset (index × 52) by 0xC4EC4EC5 keeps index × 4 in the low 32
            // bits, and the shift right by 2 gives the index. For example, offset 104 gives 8,
            // which gives 2.
            c.V1 = 0xC4EC0000;
            c.V1 = (uint)(c.V1 | 0x4EC5);
            c.A2 = (uint)(ps.ReadU32(c.S1 + 124));
            c.V0 = 0x80080000;
            c.V0 = (uint)(c.V0 + 27292);
            c.V0 = (uint)(c.A2 - c.V0);
            signedProduct = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)signedProduct;
            c.HI = (uint)(signedProduct >> 32);
            c.V0 = 0x80040000;
            c.V0 = (uint)(ps.ReadU32(c.V0 - 14672));
            c.A0 = c.LO;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.RA = 0x801D0E28;
            // The slot index goes back through the function pointer at 0x8003C6B0.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Clears flag 0x800000, which was set when the slot was taken.
            c.A0 = 0xFF7F0000;
            c.A0 = (uint)(c.A0 | 0xFFFF);
            c.V0 = (uint)(ps.ReadU32(c.S1 + 52));
            c.V1 = (uint)(ps.ReadU16(c.S1 + 20));
            c.V0 = (uint)(c.V0 & c.A0);
            if (c.V1 == 0) {
                ps.WriteU32(c.S1 + 52, c.V0);
                goto L_801D0E48;
            }
            ps.WriteU32(c.S1 + 52, c.V0);
            // Launches at X velocity +0x4000 when the facing is nonzero and -0x4000 when it is 0.
            // It then sets animation 1 and goes to step 6.
            c.V0 = 0x4000;
            goto L_801D0E4C;
        L_801D0E48:
            c.V0 = 0xFFFFC000;
        L_801D0E4C:
            ps.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 0x1;
            ps.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.V0 = 0x6;
            ps.WriteU8(c.S1 + 128, 0x0);
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_801D15D4;
        L_801D0E6C:
            c.V0 = 0x80040000;
            c.V0 = (uint)(ps.ReadU32(c.V0 - 14252));
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 != 0) {
                goto L_801D15D4;
            }
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.A2 = (uint)(ps.ReadU32(c.S1 + 124));
            c.V0 = (uint)(c.V0 < 0x10 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_801D0EF0;
            }
            c.V0 = (uint)(ps.ReadU16(c.S1 + 20));
            if (c.V0 == 0) {
                goto L_801D0EB8;
            }
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 20));
            c.V0 = (uint)(c.V0 + 1);
            c.V1 = (uint)(c.V1 - 1);
            goto L_801D0EC8;
        L_801D0EB8:
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 20));
            c.V0 = (uint)(c.V0 - 1);
            c.V1 = (uint)(c.V1 + 1);
        L_801D0EC8:
            ps.WriteU16(c.A2 + 8, (ushort)c.V0);
            ps.WriteU16(c.A2 + 20, (ushort)c.V1);
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 20));
            ps.WriteU16(c.A2 + 32, (ushort)c.V0);
            ps.WriteU16(c.A2 + 44, (ushort)c.V1);
            goto L_801D0F48;
        L_801D0EF0:
            c.V0 = (uint)(ps.ReadU16(c.A2 + 22));
            c.V0 = (uint)(c.V0 - 1);
            ps.WriteU16(c.A2 + 22, (ushort)c.V0);
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V0 = (uint)(c.V0 < 0x20 ? 1 : 0);
            if (c.V0 != 0) {
                goto L_801D0F1C;
            }
            c.V0 = (uint)(ps.ReadU16(c.A2 + 10));
            c.V0 = (uint)(c.V0 - 1);
            ps.WriteU16(c.A2 + 10, (ushort)c.V0);
        L_801D0F1C:
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V0 = (uint)(c.V0 < 0x36 ? 1 : 0);
            if (c.V0 != 0) {
                goto L_801D0F48;
            }
            c.V0 = (uint)(ps.ReadU16(c.A2 + 22));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 10));
            c.V0 = (uint)(c.V0 + 1);
            c.V1 = (uint)(c.V1 - 1);
            ps.WriteU16(c.A2 + 22, (ushort)c.V0);
            ps.WriteU16(c.A2 + 10, (ushort)c.V1);
        L_801D0F48:
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V0 = (uint)(c.V0 + 1);
            ps.WriteU8(c.S1 + 128, (byte)c.V0);
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V0 = (uint)(c.V0 << 1);
            c.V0 = (uint)(c.V0 + 4);
            ps.WriteU8(c.A2 + 30, (byte)c.V0);
            ps.WriteU8(c.A2 + 29, (byte)c.V0);
            ps.WriteU8(c.A2 + 28, (byte)c.V0);
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V0 = (uint)(c.V0 << 1);
            c.V0 = (uint)(c.V0 + 4);
            ps.WriteU8(c.A2 + 42, (byte)c.V0);
            ps.WriteU8(c.A2 + 41, (byte)c.V0);
            ps.WriteU8(c.A2 + 40, (byte)c.V0);
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V0 = (uint)(c.V0 < 0x3E ? 1 : 0);
            if (c.V0 != 0) {
                c.V1 = 0xC4EC0000;
                goto L_801D15D4;
            }
            c.V1 = 0xC4EC0000;
            c.V1 = (uint)(c.V1 | 0x4EC5);
            c.A2 = (uint)(ps.ReadU32(c.S1 + 124));
            c.V0 = 0x80080000;
            c.V0 = (uint)(c.V0 + 27292);
            c.V0 = (uint)(c.A2 - c.V0);
            signedProduct = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)signedProduct;
            c.HI = (uint)(signedProduct >> 32);
            c.V0 = 0x80040000;
            c.V0 = (uint)(ps.ReadU32(c.V0 - 14672));
            c.A0 = c.LO;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.RA = 0x801D0FD0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 0xFF7F0000;
            c.A0 = (uint)(c.A0 | 0xFFFF);
            c.V0 = (uint)(ps.ReadU32(c.S1 + 52));
            c.V1 = (uint)(ps.ReadU16(c.S1 + 20));
            c.V0 = (uint)(c.V0 & c.A0);
            if (c.V1 == 0) {
                ps.WriteU32(c.S1 + 52, c.V0);
                goto L_801D1120;
            }
            ps.WriteU32(c.S1 + 52, c.V0);
            // The launch code at L_801D1124 is shared with the next step, so both leave in step 6
            // with X velocity ±0x4000 and animation 1.
            c.V0 = 0x4000;
            goto L_801D1124;
        // Every other frame. Before tick 0x3E, X0 and X1 move apart. After that, the top edge
        // rises by one per tick and X0 and X1 move back toward each other. X2/X3 copy them every
        // tick.
        L_801D0FF4:
            c.V0 = 0x80040000;
            c.V0 = (uint)(ps.ReadU32(c.V0 - 14252));
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 != 0) {
                goto L_801D15D4;
            }
            // At tick 0x3E the facing test flips, which reverses the X movement. With facing 0, X0
            // -1 and X1 +1 before 0x3E, and X0 +1 and X1 -1 after it.
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.A2 = (uint)(ps.ReadU32(c.S1 + 124));
            c.V0 = (uint)(c.V0 < 0x3E ? 1 : 0);
            if (c.V0 == 0) {
                goto L_801D1044;
            }
            c.V0 = (uint)(ps.ReadU16(c.S1 + 20));
            if (c.V0 != 0) {
                goto L_801D1084;
            }
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 20));
            c.V0 = (uint)(c.V0 - 1);
            c.V1 = (uint)(c.V1 + 1);
            goto L_801D1094;
        L_801D1044:
            c.V0 = (uint)(ps.ReadU16(c.A2 + 22));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 10));
            c.V0 = (uint)(c.V0 - 1);
            c.V1 = (uint)(c.V1 - 1);
            ps.WriteU16(c.A2 + 22, (ushort)c.V0);
            ps.WriteU16(c.A2 + 10, (ushort)c.V1);
            c.V0 = (uint)(ps.ReadU16(c.S1 + 20));
            if (c.V0 == 0) {
                goto L_801D1084;
            }
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 20));
            c.V0 = (uint)(c.V0 - 1);
            c.V1 = (uint)(c.V1 + 1);
            goto L_801D1094;
        L_801D1084:
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 20));
            c.V0 = (uint)(c.V0 + 1);
            c.V1 = (uint)(c.V1 - 1);
        L_801D1094:
            ps.WriteU16(c.A2 + 8, (ushort)c.V0);
            ps.WriteU16(c.A2 + 20, (ushort)c.V1);
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 20));
            ps.WriteU16(c.A2 + 32, (ushort)c.V0);
            ps.WriteU16(c.A2 + 44, (ushort)c.V1);
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V0 = (uint)(c.V0 + 1);
            ps.WriteU8(c.S1 + 128, (byte)c.V0);
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            // The slot is released when the incremented timer reaches 0x6B (107), which is about
            // 214 frames.
            c.V0 = (uint)(c.V0 < 0x6B ? 1 : 0);
            if (c.V0 != 0) {
                c.V1 = 0xC4EC0000;
                goto L_801D15D4;
            }
            c.V1 = 0xC4EC0000;
            c.V1 = (uint)(c.V1 | 0x4EC5);
            c.A2 = (uint)(ps.ReadU32(c.S1 + 124));
            c.V0 = 0x80080000;
            c.V0 = (uint)(c.V0 + 27292);
            c.V0 = (uint)(c.A2 - c.V0);
            signedProduct = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)signedProduct;
            c.HI = (uint)(signedProduct >> 32);
            c.V0 = 0x80040000;
            c.V0 = (uint)(ps.ReadU32(c.V0 - 14672));
            c.A0 = c.LO;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.RA = 0x801D10F8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 0xFF7F0000;
            c.A0 = (uint)(c.A0 | 0xFFFF);
            c.V0 = (uint)(ps.ReadU32(c.S1 + 52));
            c.V1 = (uint)(ps.ReadU16(c.S1 + 20));
            c.V0 = (uint)(c.V0 & c.A0);
            if (c.V1 == 0) {
                ps.WriteU32(c.S1 + 52, c.V0);
                goto L_801D1120;
            }
            ps.WriteU32(c.S1 + 52, c.V0);
            c.V0 = 0x4000;
            goto L_801D1124;
        // Shared launch: facing 0 gets X velocity -0x4000 and any other facing gets +0x4000.
        // Animation 1 and step 6 are then set.
        L_801D1120:
            c.V0 = 0xFFFFC000;
        L_801D1124:
            ps.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 0x1;
            ps.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.V0 = 0x6;
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_801D15D4;
        L_801D1138:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x1CF4);
            c.A1 = c.S1;
            c.RA = 0x801D1148;
            TE2_AnimateEntity(c, m);
            c.RA = 0x801D1150;
            func_801C610C(c, m);
            c.V0 = (uint)(ps.ReadU16(c.S1 + 132));
            c.V1 = 0x3;
            ps.WriteU16(c.S1 + 60, (ushort)c.V1);
            c.V1 = (uint)(c.V0 + 1);
            c.V0 = (uint)(c.V0 < 0x1F1 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_801D1170;
            }
            ps.WriteU16(c.S1 + 132, (ushort)c.V1);
            goto L_801D1174;
        L_801D1170:
            ps.WriteU16(c.S1 + 132, (ushort)c.V1);
            c.V0 = 0x8;
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
        L_801D1174:
            c.RA = 0x801D117C;
            // When +129 is still 0, a 1-in-128 roll per frame restarts the animation fields at
            // +80/+82 and enters step 7.
            Random_te2(c, m);
            c.V0 = (uint)(c.V0 & 127);
            if (c.V0 != 0) {
                goto L_801D15D4;
            }
            c.V0 = (uint)(ps.ReadU8(c.S1 + 129));
            if (c.V0 != 0) {
                c.V0 = 0x7;
                goto L_801D15D4;
            }
            c.V0 = 0x7;
            ps.WriteU16(c.S1 + 80, 0x0);
            ps.WriteU16(c.S1 + 82, 0x0);
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_801D15D4;
        L_801D11A8:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x1D04);
            c.A1 = c.S1;
            c.RA = 0x801D11B8;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0) {
                c.V0 = 0x1;
                goto L_801D11DC;
            }
            c.V0 = 0x1;
            ps.WriteU8(c.S1 + 129, (byte)c.V0);
            c.V0 = 0x6;
            ps.WriteU16(c.S1 + 80, 0x0);
            ps.WriteU16(c.S1 + 82, 0x0);
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
        L_801D11DC:
            c.V1 = (uint)(ps.ReadU32(c.S1 + 80));
            c.V0 = 0x3;
            if (c.V1 != c.V0) {
                goto L_801D15D4;
            }
            c.A0 = 0x7FD;
            c.RA = 0x801D11EC;
            TE2_PlaySfxPositional(c, m);
            goto L_801D15D4;
        L_801D11F4:
            c.A0 = 0x4;
            c.V0 = 0x80040000;
            c.V0 = (uint)(ps.ReadU32(c.V0 - 14668));
            c.A1 = 0x1;
            c.RA = 0x801D120C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L_801D1560;
            }
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = (uint)(c.V1 + 27292);
            c.A2 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(ps.ReadU32(c.S1 + 52));
            c.V1 = 0x800000;
            ps.WriteU32(c.S1 + 100, c.A0);
            ps.WriteU32(c.S1 + 124, c.A2);
            c.V0 = (uint)(c.V0 | c.V1);
            ps.WriteU32(c.S1 + 52, c.V0);
            c.V0 = 18;
            ps.WriteU16(c.A2 + 26, (ushort)c.V0);
            c.V0 = 524;
            ps.WriteU16(c.A2 + 14, (ushort)c.V0);
            c.V0 = 0x80;
            c.V1 = 0xA0;
            ps.WriteU8(c.A2 + 24, (byte)c.V1);
            ps.WriteU8(c.A2 + 48, (byte)c.V1);
            c.V1 = 0xA8;
            ps.WriteU8(c.A2 + 12, (byte)c.V0);
            ps.WriteU8(c.A2 + 36, (byte)c.V0);
            ps.WriteU8(c.A2 + 13, (byte)c.V0);
            ps.WriteU8(c.A2 + 25, (byte)c.V0);
            ps.WriteU8(c.A2 + 37, (byte)c.V1);
            ps.WriteU8(c.A2 + 49, (byte)c.V1);
            ps.WriteU8(c.A2 + 6, (byte)c.V0);
            ps.WriteU8(c.A2 + 5, (byte)c.V0);
            ps.WriteU8(c.A2 + 4, (byte)c.V0);
            ps.WriteU8(c.A2 + 18, (byte)c.V0);
            ps.WriteU8(c.A2 + 17, (byte)c.V0);
            ps.WriteU8(c.A2 + 16, (byte)c.V0);
            ps.WriteU8(c.A2 + 30, (byte)c.V0);
            ps.WriteU8(c.A2 + 29, (byte)c.V0);
            ps.WriteU8(c.A2 + 28, (byte)c.V0);
            ps.WriteU8(c.A2 + 42, (byte)c.V0);
            ps.WriteU8(c.A2 + 41, (byte)c.V0);
            ps.WriteU8(c.A2 + 40, (byte)c.V0);
            c.V0 = (uint)(ps.ReadU16(c.S1 + 36));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 50));
            c.V0 = (uint)(c.V0 + 2);
            c.V1 = (uint)(c.V1 | 6);
            ps.WriteU16(c.A2 + 38, (ushort)c.V0);
            ps.WriteU16(c.A2 + 50, (ushort)c.V1);
            // The left X is entity X - 15 and the right X is entity X + 17, swapped by facing,
            // giving a width of 32. X2/X3 copy them.
            c.V0 = (uint)(ps.ReadU16(c.S1 + 20));
            if (c.V0 == 0) {
                goto L_801D1320;
            }
            c.V0 = (uint)(ps.ReadU16(c.S1 + 2));
            c.V0 = (uint)(c.V0 + 17);
            ps.WriteU16(c.A2 + 8, (ushort)c.V0);
            c.V0 = (uint)(ps.ReadU16(c.S1 + 2));
            c.V0 = (uint)(c.V0 - 15);
            goto L_801D1334;
        L_801D1320:
            c.V0 = (uint)(ps.ReadU16(c.S1 + 2));
            c.V0 = (uint)(c.V0 - 15);
            ps.WriteU16(c.A2 + 8, (ushort)c.V0);
            c.V0 = (uint)(ps.ReadU16(c.S1 + 2));
            c.V0 = (uint)(c.V0 + 17);
        L_801D1334:
            ps.WriteU16(c.A2 + 20, (ushort)c.V0);
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 20));
            ps.WriteU16(c.A2 + 32, (ushort)c.V0);
            ps.WriteU16(c.A2 + 44, (ushort)c.V1);
            // The top edge is at Y - 19 and the bottom at Y + 21, giving a height of 40.
            c.V0 = (uint)(ps.ReadU16(c.S1 + 6));
            c.V0 = (uint)(c.V0 - 19);
            ps.WriteU16(c.A2 + 10, (ushort)c.V0);
            ps.WriteU16(c.A2 + 22, (ushort)c.V0);
            c.V0 = (uint)(ps.ReadU16(c.S1 + 6));
            c.V0 = (uint)(c.V0 + 21);
            ps.WriteU16(c.A2 + 34, (ushort)c.V0);
            ps.WriteU16(c.A2 + 46, (ushort)c.V0);
            // The timer, +46, +60 and the animation are cleared before sound 0x66E plays and the
            // step advances.
            c.A0 = 0x66E;
            ps.WriteU16(c.S1 + 86, 0x0);
            ps.WriteU8(c.S1 + 128, 0);
            ps.WriteU16(c.S1 + 46, 0x0);
            ps.WriteU16(c.S1 + 60, 0x0);
            c.RA = 0x801D1374;
            TE2_PlaySfxPositional(c, m);
            c.V0 = (uint)(ps.ReadU16(c.S1 + 44));
        // Shared step increment. Each path that jumps here has already loaded the current step
        // into V0.
        L_801D1378:
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_801D15D4;
        L_801D1388:
            c.V0 = 0x80040000;
            c.V0 = (uint)(ps.ReadU32(c.V0 - 14252));
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 != 0) {
                goto L_801D15D4;
            }
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.A2 = (uint)(ps.ReadU32(c.S1 + 124));
            c.V0 = (uint)(c.V0 < 0x10 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_801D140C;
            }
            c.V0 = (uint)(ps.ReadU16(c.S1 + 20));
            if (c.V0 == 0) {
                goto L_801D13E8;
            }
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 20));
            c.A0 = (uint)(ps.ReadU16(c.A2 + 32));
            c.A1 = (uint)(ps.ReadU16(c.A2 + 44));
            c.V0 = (uint)(c.V0 - 1);
            goto L_801D13FC;
        L_801D13E8:
            c.V0 = (uint)(ps.ReadU16(c.A2 + 8));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 20));
            c.A0 = (uint)(ps.ReadU16(c.A2 + 32));
            c.A1 = (uint)(ps.ReadU16(c.A2 + 44));
            c.V0 = (uint)(c.V0 + 1);
        L_801D13FC:
            ps.WriteU16(c.A2 + 8, (ushort)c.V0);
            ps.WriteU16(c.A2 + 20, (ushort)c.V1);
            ps.WriteU16(c.A2 + 32, (ushort)c.A0);
            ps.WriteU16(c.A2 + 44, (ushort)c.A1);
        L_801D140C:
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            // For the first 38 ticks (0 to 0x25) the top edge drops by one per tick, from Y - 19
            // to Y + 19, which leaves 2 pixels above the bottom.
            c.V0 = (uint)(c.V0 < 0x26 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_801D1438;
            }
            c.V0 = (uint)(ps.ReadU16(c.A2 + 22));
            c.V1 = (uint)(ps.ReadU16(c.A2 + 10));
            c.V0 = (uint)(c.V0 + 1);
            c.V1 = (uint)(c.V1 + 1);
            ps.WriteU16(c.A2 + 22, (ushort)c.V0);
            ps.WriteU16(c.A2 + 10, (ushort)c.V1);
        L_801D1438:
            c.V0 = (uint)(ps.ReadU8(c.S1 + 128));
            c.V1 = (uint)(c.V0 + 1);
            c.V0 = (uint)(c.V0 < 0x27 ? 1 : 0);
            if (c.V0 != 0) {
                ps.WriteU8(c.S1 + 128, (byte)c.V1);
                goto L_801D15D4;
            }
            ps.WriteU8(c.S1 + 128, (byte)c.V1);
            c.V1 = 0xC4EC0000;
            c.V1 = (uint)(c.V1 | 0x4EC5);
            c.A2 = (uint)(ps.ReadU32(c.S1 + 124));
            c.V0 = 0x80080000;
            c.V0 = (uint)(c.V0 + 27292);
            c.V0 = (uint)(c.A2 - c.V0);
            signedProduct = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)signedProduct;
            c.HI = (uint)(signedProduct >> 32);
            c.V0 = 0x80040000;
            c.V0 = (uint)(ps.ReadU32(c.V0 - 14672));
            c.A0 = c.LO;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.RA = 0x801D1474;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V1 = 0xFF7F0000;
            c.V1 = (uint)(c.V1 | 0xFFFF);
            c.V0 = (uint)(ps.ReadU32(c.S1 + 52));
            c.A0 = c.S1;
            c.V0 = (uint)(c.V0 & c.V1);
            ps.WriteU32(c.A0 + 52, c.V0);
            c.RA = 0x801D1490;
            TE2_DestroyEntity(c, m);
            goto L_801D15D4;
        L_801D1498:
            c.S3 = 0x0;
            c.S4 = 0x80080000;
            c.S4 = (uint)(c.S4 - 0x2CF8);
            c.S2 = 0x0;
        L_801D14A8:
            Interrupts.Poll(c, m);
            c.A0 = c.S4;
            // Each search covers S4 to S4 + 0x1780. A zero result skips the setup for that
            // attempt.
            c.A1 = (uint)(c.S4 + 0x1780);
            c.RA = 0x801D14B4;
            TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            // A failed allocation still uses up its table pair, because S2 advances by 8 either
            // way.
            if (c.S0 == 0) {
                c.S3 = (uint)(c.S3 + 1);
                goto L_801D1500;
            }
            c.S3 = (uint)(c.S3 + 1);
            c.A0 = 0x22;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D14D0;
            TE2_MakeEntityFromId(c, m);
            c.RA = 0x801D14D8;
            Random_te2(c, m);
            // Each helper is type 0x22 with animation 16 or 17, chosen at random, and starts at
            // step 0xB.
            c.V0 = (uint)(c.V0 & 1);
            c.V0 = (uint)(c.V0 + 16);
            ps.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = 0xB;
            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            // The velocity pairs are read from 0x80181D38 + S2 (X) and +S2+4 (Y). For example, the
            // third attempt reads 0x80181D48 and 0x80181D4C.
            c.At = 0x80180000;
            c.At = (uint)(c.At + c.S2);
            c.V0 = (uint)(ps.ReadU32(c.At + 7480));
            ps.WriteU32(c.S0 + 8, c.V0);
            c.At = 0x80180000;
            c.At = (uint)(c.At + c.S2);
            c.V0 = (uint)(ps.ReadU32(c.At + 7484));
            ps.WriteU32(c.S0 + 12, c.V0);
        L_801D1500:
            c.V0 = (uint)((int)c.S3 < 0x4 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_801D1514;
            }
            c.S2 = (uint)(c.S2 + 8);
            goto L_801D14A8;
        L_801D1514:
            c.S2 = (uint)(c.S2 + 8);
            // One more allocation from the same range follows. When it succeeds, the new entity is
            // built as type 2 from this entity and gets +48 = 2.
            c.A0 = c.S4;
            c.A1 = (uint)(c.A0 + 0x1780);
            c.RA = 0x801D152C;
            TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                goto L_801D1558;
            }
            c.A0 = c.S0;
            c.RA = 0x801D1540;
            // The fresh slot goes through TE2_DestroyEntity before it is filled from this entity.
            TE2_DestroyEntity(c, m);
            c.A0 = 0x2;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D1550;
            TE2_CreateEntityFromEntity(c, m);
            c.V0 = 0x2;
            ps.WriteU16(c.S0 + 48, (ushort)c.V0);
        L_801D1558:
            c.A0 = 0x62D;
            c.RA = 0x801D1560;
            TE2_PlaySfxPositional(c, m);
        L_801D1560:
            c.A0 = c.S1;
            c.RA = 0x801D1568;
            TE2_DestroyEntity(c, m);
            goto L_801D15D4;
        L_801D1570:
            c.RA = 0x801D1578;
            func_801C610C(c, m);
            // Adds 0x4000 to the Y velocity every frame. For example, after 4 frames it has grown
            // by 0x10000.
            c.V0 = (uint)(ps.ReadU32(c.S1 + 12));
            c.V0 = (uint)(c.V0 + 0x4000);
            ps.WriteU32(c.S1 + 12, c.V0);
            goto L_801D15D4;
        L_801D158C:
            c.V0 = 0x80090000;
            c.V0 = (uint)(ps.ReadU16(c.V0 + 28480));
            c.V0 = (uint)(c.V0 & 128);
            if (c.V0 != 0) {
                goto L_801D15A4;
            }
            ps.WriteU16(c.S1 + 48, 0x0);
            goto L_801D15D4;
        L_801D15A4:
            c.V0 = (uint)(ps.ReadU16(c.S1 + 48));
            if (c.V0 != 0) {
                goto L_801D15D4;
            }
            c.V0 = (uint)(ps.ReadU16(c.S1 + 86));
            c.V1 = (uint)(ps.ReadU16(c.S1 + 48));
            c.V0 = (uint)(c.V0 + 1);
            c.V1 = (uint)(c.V1 | 1);
            ps.WriteU16(c.S1 + 86, (ushort)c.V0);
            ps.WriteU16(c.S1 + 48, (ushort)c.V1);
        L_801D15D4:
            c.RA = (uint)(ps.ReadU32(c.SP + 36));
            c.S4 = (uint)(ps.ReadU32(c.SP + 32));
            c.S3 = (uint)(ps.ReadU32(c.SP + 28));
            c.S2 = (uint)(ps.ReadU32(c.SP + 24));
            c.S1 = (uint)(ps.ReadU32(c.SP + 20));
            c.S0 = (uint)(ps.ReadU32(c.SP + 16));
            c.SP = (uint)(c.SP + 40);
            return;
        L_801D1790:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x0A00);
            c.RA = 0x801D17A0;
            TE2_InitializeEntity(c, m);
            c.V1 = (uint)(ps.ReadU16(c.S1 + 48));
            if (c.V1 == 0) {
                c.V0 = 0x1;
                goto L_801D17FC;
            }
            c.V0 = 0x1;
            if (c.V1 != c.V0) {
                c.V0 = 0x8212;
                goto L_801D17C4;
            }
            c.V0 = 0x8212;
            c.V0 = 0x8213;
        L_801D17C4:
            ps.WriteU16(c.S1 + 22, (ushort)c.V0);
            // Both nonzero cases then set +24 to 0x30, go to step 5, clear +108 and +60, and set
            // bit 8 in the byte at +25.
            c.V0 = 0x30;
            ps.WriteU8(c.S1 + 24, (byte)c.V0);
            c.V0 = 0x5;
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            c.V0 = (uint)(ps.ReadU8(c.S1 + 25));
            c.V1 = (uint)(ps.ReadU32(c.S1 + 140));
            ps.WriteU8(c.S1 + 108, 0x0);
            c.V0 = (uint)(c.V0 | 8);
            ps.WriteU8(c.S1 + 25, (byte)c.V0);
            // +36 is set to one more than the +36 of the entity whose pointer is at +140.
            c.V0 = (uint)(ps.ReadU16(c.V1 + 36));
            ps.WriteU16(c.S1 + 60, 0x0);
            c.V0 = (uint)(c.V0 + 1);
            ps.WriteU16(c.S1 + 36, (ushort)c.V0);
            // Control continues at 0x801D1DBC through the dispatcher, and this method returns as
            // soon as that call does.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D1DBC);
            return;
        L_801D17FC:
            c.S0 = (uint)(c.S1 + 188);
            c.A0 = 0x25;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D180C;
            TE2_CreateEntityFromEntity(c, m);
            // The zero case sets +16 to 1 and +18 to 13, keeps the child address at +96 and leaves
            // the step unchanged.
            c.V0 = 0x1;
            ps.WriteU16(c.S1 + 16, (ushort)c.V0);
            c.V0 = 0xD;
            ps.WriteU16(c.S1 + 18, (ushort)c.V0);
            ps.WriteU32(c.S1 + 96, c.S0);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D1DBC);
            return;
        L_801D1824:
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x1D70);
            c.RA = 0x801D1834;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C61AC);
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 == 0) {
                c.V0 = 0x100;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D1DBC);
                return;
            }
            c.V0 = 0x100;
            ps.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = (uint)(ps.ReadU16(c.S1 + 44));
            c.V1 = 0xFFFF8000;
            ps.WriteU32(c.S1 + 8, c.V1);
            c.V0 = (uint)(c.V0 + 1);
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D1DBC);
            return;
        L_801D185C:
            c.RA = 0x801D1864;
            func_801C610C(c, m);
            c.A0 = 0x80180000;
            c.A0 = (uint)(c.A0 + 0x1D80);
            c.A1 = c.S1;
            c.RA = 0x801D1874;
            TE2_AnimateEntity(c, m);
            // The signed halfword at +128 counts down each frame. At zero it reloads 0x100, the X
            // velocity is negated and the facing flips, so the entity reverses every 256 frames.
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 128);
            if (c.V0 != 0) {
                c.V1 = c.V0;
                goto L_801D18B0;
            }
            c.V1 = c.V0;
            c.V0 = 0x100;
            ps.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = (uint)(ps.ReadU32(c.S1 + 8));
            c.V1 = (uint)(ps.ReadU16(c.S1 + 20));
            c.V0 = 0x0 - c.V0;
            c.V1 = (uint)(c.V1 ^ 1);
            ps.WriteU32(c.S1 + 8, c.V0);
            ps.WriteU16(c.S1 + 20, (ushort)c.V1);
            goto L_801D18B8;
        L_801D18B0:
            c.V0 = c.V1 - 1;
            ps.WriteU16(c.S1 + 128, (ushort)c.V0);
        L_801D18B8:
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 130);
            if (c.V0 != 0) {
                c.V1 = c.V0;
                goto L_801D18F8;
            }
            c.V1 = c.V0;
            c.RA = 0x801D18C8;
            Random_te2(c, m);
            c.V0 = (uint)(c.V0 & 127);
            c.V0 = c.V0 << 4;
            c.V0 = (uint)(c.V0 - 1024);
            ps.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.RA = 0x801D18DC;
            Random_te2(c, m);
            c.A0 = 0x3;
            c.V0 = (uint)(c.V0 & 3);
            ps.WriteU8(c.S1 + 137, (byte)c.V0);
            c.RA = 0x801D18EC;
            func_801C6BEC(c, m);
            c.V0 = 0x40;
            ps.WriteU16(c.S1 + 130, (ushort)c.V0);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D1DBC);
            return;
        L_801D18F8:
            c.V0 = c.V1 - 1;
            ps.WriteU16(c.S1 + 130, (ushort)c.V0);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D1DBC);
            return;
        L_801D1904:
            c.S0 = 0x80180000;
            c.S0 = (uint)(c.S0 + 0x1D94);
            c.A0 = c.S0;
            c.A1 = c.S1;
            c.RA = 0x801D1918;
            TE2_AnimateEntity(c, m);
            // Mode 1 adds 16 to +132 each frame and mode 2 subtracts 16. Mode 0 leaves it alone.
            c.V1 = (uint)(ps.ReadU8(c.S1 + 137));
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                goto L_801D1950;
            }
            c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 0x2;
                goto L_801D1984;
            }
            c.V0 = 0x2;
            if (c.V1 == c.V0) {
                goto L_801D195C;
            }
            // Modes above 3 leave +132 unchanged, as mode 0 does.
            c.V0 = 0x3;
            if (c.V1 == c.V0) {
                // Mode 3 calls TE2_AnimateEntity a second time this frame with the same
                // descriptor, then picks a new random +132 in the same range as above.
                c.A0 = c.S0;
                goto L_801D1968;
            }
            c.A0 = c.S0;
            goto L_801D1984;
        L_801D1950:
            c.V0 = (uint)(ps.ReadU16(c.S1 + 132));
            c.V0 = (uint)(c.V0 + 16);
            goto L_801D1980;
        L_801D195C:
            c.V0 = (uint)(ps.ReadU16(c.S1 + 132));
            c.V0 = (uint)(c.V0 - 16);
            goto L_801D1980;
        L_801D1968:
            c.A1 = c.S1;
            c.RA = 0x801D1970;
            TE2_AnimateEntity(c, m);
            c.RA = 0x801D1978;
            Random_te2(c, m);
            c.V0 = (uint)(c.V0 & 127);
            c.V0 = c.V0 << 4;
            c.V0 = (uint)(c.V0 - 1024);
        L_801D1980:
            ps.WriteU16(c.S1 + 132, (ushort)c.V0);
        L_801D1984:
            c.V1 = (uint)(ps.ReadU16(c.S1 + 46));
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                func_801D19FC(c, m);
                return;
            }
            c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
            if (c.V0 == 0) {
                func_801D19B0(c, m);
                return;
            }
            if (c.V1 == 0) {
                func_801D19C4(c, m);
                return;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D19A8);
    }
}
}
