/*
 * Runs several entity updates on a CPU register context and memory; each gets its entity pointer
 * in A0 and most branch on the state halfword at +0x2C, with step 0 calling RNO0_InitializeEntity.
 * func_801B6844 is a multi-step controller. It spawns two entities into the slots 0xBC and 0x178
 * bytes below itself, gives them params 1 and 2, and later polls a byte in the second slot.
 * RNO0_EntityUnkId1B reaches an entity 0xBC*param bytes ahead, which mirrors that layout, and
 * stores a collision result at +0x80, the offset the controller polls. func_801B6E58 and
 * func_801B6F48 derive a sine value and periodic calls from a shared global counter word.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;
public static partial class SoTN_rno0 {
    /// <summary>
    /// Per-frame update for the controller entity in A0 (kept in S1). Step 0 sets it up, step 1
    /// waits for a trigger, and steps 2 and 3 each run a two-substep sequence kept in +0x2E. Every
    /// path that does not destroy the entity ends at UpdatePrims, which repositions the node chain
    /// stored at +0x7C. Values of +0x2C above 3 do only that repositioning.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // 0x801B6844
    public static void func_801B6844(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Reserves 0x28 bytes and saves S0, S1, S2 and RA, which Epilogue restores from the same
        // slots. S2 then points to a shared global block whose halfwords at +0x02 and +0x06 are
        // read and written below.
        c.SP -= 0x28;
        mem.WriteU32(c.SP + 0x1C, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x20, c.S2);
        c.S2 = 0x80070000;
        c.S2 = c.S2 + 0x33D8;
        mem.WriteU32(c.SP + 0x24, c.RA);
        mem.WriteU32(c.SP + 0x18, c.S0);
        // +0x2C selects the step: 1 is tested first, then 0, 2 and 3.
        c.V1 = mem.ReadU16(c.S1 + 0x2C);
        c.A1 = 0x0001;
        if (c.V1 == c.A1) {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) goto UpdatePrims;
            } else {
                c.A0 = 0x0002;
                if (c.V1 == c.A0) {
                    c.V0 = 0x0003;
                    goto StateTwo;
                }
                c.V0 = 0x0003;
                if (c.V1 != c.V0) goto UpdatePrims;
                goto StateThree;
            }
            // Step 0: after initialization, spawns two entities (A0 = 0x48) into the slots 0xBC
            // and 0x178 bytes below this one. It writes 1 and 2 into their +0x30 halfwords
            // (S1-0x8C and S1-0x148), so param*0xBC bytes ahead of each is this entity.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x0BF4;
            c.RA = 0x801B68B8;
            RNO0_InitializeEntity(c, m);
            c.A0 = 0x0048;
            c.V0 = 0x0003;
            mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.V0 = 0x80070000;
            // +0x24 is set to a global halfword plus 0xC.
            c.V0 = mem.ReadU16(c.V0 + 0x33FC);
            c.A1 = c.S1 - 0xBC;
            c.V0 = c.V0 + 0x000C;
            mem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            c.RA = 0x801B68DC;
            RNO0_CreateEntityFromCurrentEntity(c, m);
            c.A0 = 0x0048;
            c.A1 = c.S1 - 0x178;
            c.V0 = 0x0001;
            mem.WriteU16(c.S1 - 0x8C, (ushort)c.V0);
            c.RA = 0x801B68F0;
            RNO0_CreateEntityFromCurrentEntity(c, m);
            c.A0 = 0x0004;
            c.V0 = 0x0002;
            mem.WriteU16(c.S1 - 0x148, (ushort)c.V0);
            // Calls a routine through a function pointer with A0=4 and A1=0xC. The low 16 bits of
            // its result, sign-extended, form an index; -1 sends the entity to DestroyEntity_rno0
            // and straight to Epilogue.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x000C;
            c.RA = 0x801B6910;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                // Index times 0x34 (((i*3)*4+i)*4 = 52i) plus a table base gives the first node;
                // e.g. index 2 lands 0x68 bytes in. The index is kept at +0x64, the node pointer
                // at +0x7C, and bit 0x800000 is set in the flags word at +0x34.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S1 + 0x34);
                c.V1 = 0x00800000;
                mem.WriteU32(c.S1 + 0x64, c.A0);
                mem.WriteU32(c.S1 + 0x7C, c.S0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S1 + 0x34, c.V0);
                c.V0 = 0x0012;
                // Fills the first node's fields; its +0x26 gets 0x6B while every later node gets
                // 0x6A.
                mem.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                c.V0 = 0x0240;
                c.V1 = 0x0028;
                mem.WriteU16(c.S0 + 0x0E, (ushort)c.V0);
                c.V0 = 0x0038;
                mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x31, (byte)c.V0);
                mem.WriteU8(c.S0 + 0x25, (byte)c.V0);
                c.V0 = 0x006B;
                mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = 0x0008;
                mem.WriteU8(c.S0 + 0x24, (byte)c.V1);
                mem.WriteU8(c.S0 + 0x0C, (byte)c.V1);
                mem.WriteU8(c.S0 + 0x19, (byte)c.V1);
                mem.WriteU8(c.S0 + 0x0D, (byte)c.V1);
                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                // The first word of each node links to the next and 0 ends the chain. The loop
                // gives every following node the same +0x1A, +0x0E, +0x26 and +0x32 values.
                c.S0 = mem.ReadU32(c.S0);
                if (c.S0 == 0) {
                    c.A1 = 0x0012;
                    goto CheckHeight;
                }
                c.A1 = 0x0012;
                c.A0 = 0x0240;
                c.V1 = 0x006A;
                mem.WriteU16(c.S0 + 0x1A, (ushort)c.A1);
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU16(c.S0 + 0x0E, (ushort)c.A0);
                    mem.WriteU16(c.S0 + 0x26, (ushort)c.V1);
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0) goto CheckHeight;
                    mem.WriteU16(c.S0 + 0x1A, (ushort)c.A1);
                }
            }
            c.A0 = c.S1;
            c.RA = 0x801B69E8;
            DestroyEntity_rno0(c, m);
            goto Epilogue;
            // Reached after step 0's setup. When the signed halfword at block +0x06 is below 0x50,
            // the entity takes that value as its Y and writes its X into block +0x02. It then sets
            // +0x56 to 0xA, raises the shared byte flag and calls func_801BB37C with 3; otherwise
            // nothing changes here.
            CheckHeight: ;
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x06);
            c.V1 = c.V0;
            c.V0 = (int)c.V0 < 0x50 ? 1u : 0u;
            if (c.V0 == 0) goto UpdatePrims;
            c.V0 = mem.ReadU16(c.S1 + 0x02);
            mem.WriteU16(c.S1 + 0x06, (ushort)c.V1);
            mem.WriteU16(c.S2 + 0x02, (ushort)c.V0);
            c.V0 = 0x000A;
            mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.V0 = 0x0001;
            c.At = 0x80070000;
            mem.WriteU8(c.At + 0x3510, (byte)c.V0);
            c.A0 = 0x0003;
            c.RA = 0x801B6A30;
            func_801BB37C(c, m);
            goto UpdatePrims;
        }
        // Step 1: waits until the byte at S1-0xF8 is nonzero; that address is +0x80 of the second
        // spawned slot, the offset RNO0_EntityUnkId1B writes its collision result to.
        c.V0 = mem.ReadU8(c.S1 - 0xF8);
        if (c.V0 == 0) goto UpdatePrims;
        c.A0 = mem.ReadU16(c.S1 + 0x02);
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 0x33DA);
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU16(c.V0 + 0x7490);
        // Also requires bit 0x1000 of a global halfword, then compares this X with block +0x02.
        c.V0 = c.V0 & 0x1000;
        if (c.V0 == 0) {
            c.A0 = c.A0 - c.V1;
            goto UpdatePrims;
        }
        c.A0 = c.A0 - c.V1;
        // The difference is taken as a signed 16-bit value and made absolute; e.g. X 130 against
        // 125 gives 5 and passes, while 121 against 130 gives 9 and fails the < 8 test.
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
        c.V0 = (int)c.V0 < 8 ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 0x0001;
            goto UpdatePrims;
        }
        // On success raises the shared byte flag, writes 2 and 0 to two global words, clears block
        // +0x08 and +0x0C, and moves to step 2.
        c.V0 = 0x0001;
        c.At = 0x80070000;
        mem.WriteU8(c.At + 0x3510, (byte)c.V0);
        c.V0 = 0x0002;
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x2EFC, c.V0);
        c.V0 = 0x0002;
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x2EF4, 0u);
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x33E0, 0u);
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x33E4, 0u);
        mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        goto UpdatePrims;
        // Step 2 (A0 still holds 2): every frame rewrites the two global words to 2 and 0, then
        // branches on substep +0x2E; substeps other than 0 and 1 do nothing more.
        StateTwo: ;
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x2EFC, c.A0);
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x2EF4, 0u);
        c.V0 = mem.ReadU16(c.S1 + 0x2E);
        if (c.V0 != 0) {
            if (c.V0 == c.A1) {
                c.V0 = 0xFFFF8000;
                goto ApplyVelocity;
            }
            c.V0 = 0xFFFF8000;
            goto UpdatePrims;
        }
        // Substep 0 runs the routine at 0x801BA86C with a table in A0 and the entity in A1. Once
        // it returns 0, +0x50 and +0x52 are cleared and the substep advances to 1.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x0FAC;
        c.A1 = c.S1;
        c.RA = 0x801B6B04;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BA86C);
        if (c.V0 != 0) goto CheckAnimFrame;
        c.V0 = mem.ReadU16(c.S1 + 0x2E);
        mem.WriteU16(c.S1 + 0x50, (ushort)0);
        mem.WriteU16(c.S1 + 0x52, (ushort)0);
        c.V0 = c.V0 + 0x0001;
        mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        goto CheckAnimFrame;
        ApplyVelocity: ;
        // Substep 1 adds -0x8000 to the word at +0x04, whose upper half is the Y halfword at
        // +0x06, so Y decreases by half a unit each frame. The sound plays only when the low 4
        // bits of the global counter are zero, once per 16 counts.
        c.V1 = mem.ReadU32(c.S1 + 0x04);
        c.A0 = 0x80040000;
        c.A0 = mem.ReadU32(c.A0 - 0x3668);
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 & 0xF;
        if (c.A0 != 0) {
            mem.WriteU32(c.S1 + 0x04, c.V1);
            goto UpdatePrims;
        }
        mem.WriteU32(c.S1 + 0x04, c.V1);
        goto PlayMoveSound;
        // Step 3 also writes 2 (still in A0) and 0 to the same global words, then branches on
        // +0x2E.
        StateThree: ;
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x2EFC, c.A0);
        c.At = 0x80070000;
        mem.WriteU32(c.At + 0x2EF4, 0u);
        c.V0 = mem.ReadU16(c.S1 + 0x2E);
        if (c.V0 == 0) {
            c.V1 = 0x8000;
        } else {
            c.V1 = 0x8000;
            if (c.V0 != c.A1) goto UpdatePrims;
            goto StateThreeScript;
        }
        // Substep 0 raises Y by half a unit and bumps block +0x06, the value CheckHeight tests.
        // When another global halfword plus this Y, as signed 16 bits, equals 0x6C, the substep
        // advances; e.g. Y 0x60 with 0x0C reaches it.
        c.V0 = mem.ReadU32(c.S1 + 0x04);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S1 + 0x04, c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 0x33DE);
        c.V0 = c.V0 + 0x0001;
        c.At = 0x80070000;
        mem.WriteU16(c.At + 0x33DE, (ushort)c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 0x3092);
        c.V1 = mem.ReadU16(c.S1 + 0x06);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0x006C;
        if (c.V0 == c.V1) {
            c.V0 = mem.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 0x0001;
            mem.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        }
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3668);
        c.V0 = c.V0 & 0xF;
        if (c.V0 != 0) goto UpdatePrims;
        PlayMoveSound: ;
        c.A0 = 0x060D;
        c.RA = 0x801B6BF8;
        RNO0_PlaySfxPositional(c, m);
        goto UpdatePrims;
        // Substep 1 runs 0x801BA86C with a second table. On a 0 return it clears +0x50/+0x52, the
        // shared flag and the substep, and puts the entity back in step 1, so the trigger can fire
        // again.
        StateThreeScript: ;
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x0FC4;
        c.A1 = c.S1;
        c.RA = 0x801B6C10;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BA86C);
        if (c.V0 != 0) {
            c.V0 = 0x0001;
        } else {
            c.V0 = 0x0001;
            mem.WriteU16(c.S1 + 0x50, (ushort)0);
            mem.WriteU16(c.S1 + 0x52, (ushort)0);
            c.At = 0x80070000;
            mem.WriteU8(c.At + 0x3510, (byte)0);
            mem.WriteU16(c.S1 + 0x2E, (ushort)0);
            mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        }
        // When the word at +0x50 equals 4 (halfword +0x50 is 4 and +0x52 is 0), a routine is
        // called through a function pointer with 0x0675.
        CheckAnimFrame: ;
        c.V1 = mem.ReadU32(c.S1 + 0x50);
        c.V0 = 0x0004;
        if (c.V1 == c.V0) {
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x0675;
            c.RA = 0x801B6C54;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
        // Places the first node's four coordinate pairs around the entity: x at X-8 and X+8, y at
        // Y+0x1F and Y+0x2F, and sets its +0x32 to 2. E.g. X 100, Y 50 gives x 92/108 and y 81/97.
        UpdatePrims: ;
        c.V0 = mem.ReadU16(c.S1 + 0x02);
        c.S0 = mem.ReadU32(c.S1 + 0x7C);
        c.V0 = c.V0 - 0x0008;
        mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x08, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x02);
        c.V0 = c.V0 + 0x0008;
        mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S1 + 0x06);
        c.V0 = 0x0002;
        mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        c.V0 = c.V1 + 0x1F;
        c.V1 = c.V1 + 0x2F;
        mem.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x22, (ushort)c.V0);
        mem.WriteU16(c.S0 + 0x16, (ushort)c.V1);
        mem.WriteU16(c.S0 + 0x0A, (ushort)c.V1);
        c.V0 = mem.ReadU16(c.S1 + 0x06);
        // Vertical pass: starting from Y+0x28, each following node goes through func_801B6708 with
        // the running value in A1, and its return becomes the next value. The pass stops at chain
        // end or once the value, as signed 16 bits, is below 0x20; one further node is then
        // skipped.
        c.S0 = mem.ReadU32(c.S0);
        if (c.S0 == 0) {
            c.A1 = c.V0 + 0x28;
        } else {
            c.A1 = c.V0 + 0x28;
            c.A0 = c.S0;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801B6CC4;
                func_801B6708(c, m);
                c.A1 = c.V0;
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 0x20 ? 1u : 0u;
                if (c.V0 != 0) goto VerticalDone;
                if (c.S0 == 0) break;
                c.A0 = c.S0;
            }
            c.A0 = c.S0;
            VerticalDone: ;
            if (c.S0 != 0) {
                c.S0 = mem.ReadU32(c.S0);
            }
        }
        // Horizontal pass: continues down the chain with X minus the last vertical value, through
        // func_801B6654. It stops at chain end or when the returned low 16 bits are zero, and
        // every node after that point gets +0x32 = 8.
        c.V0 = mem.ReadU16(c.S1 + 0x02);
        c.V0 = c.V0 - c.A1;
        if (c.S0 == 0) {
            c.A1 = c.V0;
        } else {
            c.A1 = c.V0;
            c.A0 = c.S0;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801B6D18;
                func_801B6654(c, m);
                c.A1 = c.V0;
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = c.A1 << 16;
                if (c.V0 == 0) goto HorizontalDone;
                if (c.S0 == 0) break;
                c.A0 = c.S0;
            }
            c.A0 = c.S0;
            HorizontalDone: ;
            if (c.S0 == 0) {
                c.V0 = 0x0008;
            } else {
                c.V0 = 0x0008;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
        }
        Epilogue: ;
        c.RA = mem.ReadU32(c.SP + 0x24);
        c.S2 = mem.ReadU32(c.SP + 0x20);
        c.S1 = mem.ReadU32(c.SP + 0x1C);
        c.S0 = mem.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x28;
    }
    /// <summary>
    /// A3 is set to this entity plus 0xBC*param (+0x30), computed as ((p*3)&lt;&lt;4 - p)&lt;&lt;2
    /// = 188p, so param 1 addresses the slot one above and param 2 the slot two above. Step 0
    /// initializes, step 1 follows the entity at A3, and other steps return at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // 0x801B6D48
    public static void RNO0_EntityUnkId1B(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14, c.RA);
        c.V1 = mem.ReadU16(c.S0 + 0x30);
        c.A0 = mem.ReadU16(c.S0 + 0x2C);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        if (c.A0 == 0) {
            c.A3 = c.S0 + c.V0;
        } else {
            c.A3 = c.S0 + c.V0;
            c.V0 = 0x0001;
            if (c.A0 != c.V0) goto Epilogue;
            goto FollowParent;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x0BF4;
        c.RA = 0x801B6DC4;
        RNO0_InitializeEntity(c, m);
        // Bit 0x10 of the param makes +0x56 the param's low 4 bits, sets +0x24 to 0x6A and moves
        // to step 2, where this routine does nothing; without that bit +0x56 is cleared. E.g.
        // param 0x13 gives +0x56 = 3.
        c.V1 = mem.ReadU16(c.S0 + 0x30);
        c.V0 = c.V1 & 0x10;
        if (c.V0 == 0) {
            c.V0 = c.V1 & 0xF;
        } else {
            c.V0 = c.V1 & 0xF;
            mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            c.V0 = 0x006A;
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            c.V0 = 0x0002;
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto Epilogue;
        }
        mem.WriteU16(c.S0 + 0x56, (ushort)0);
        goto Epilogue;
        // Copies the X of the entity at A3. Y is that entity's Y plus 0x1B for param 1 or minus
        // 0x20 otherwise, with 4 or 6 as the fourth argument to match. V1 still holds the param
        // read at entry.
        FollowParent: ;
        c.V0 = mem.ReadU16(c.A3 + 0x02);
        if (c.V1 != c.A0) {
            mem.WriteU16(c.S0 + 0x02, (ushort)c.V0);
        } else {
            mem.WriteU16(c.S0 + 0x02, (ushort)c.V0);
            c.A0 = c.S0;
            c.A1 = 0x000C;
            c.A2 = 0x0008;
            c.V0 = mem.ReadU16(c.A3 + 0x06);
            c.A3 = 0x0004;
            c.V0 = c.V0 + 0x1B;
            goto CheckCollision;
        }
        c.A0 = c.S0;
        c.A1 = 0x000C;
        c.A2 = 0x0008;
        c.V0 = mem.ReadU16(c.A3 + 0x06);
        c.A3 = 0x0006;
        c.V0 = c.V0 - 0x20;
        // RNO0_GetPlayerCollisionWith receives this entity, 0xC, 8 and 4 or 6; the low byte of its
        // result is stored at +0x80.
        CheckCollision: ;
        mem.WriteU16(c.S0 + 0x06, (ushort)c.V0);
        c.RA = 0x801B6E40;
        RNO0_GetPlayerCollisionWith(c, m);
        mem.WriteU8(c.S0 + 0x80, (byte)c.V0);
        Epilogue: ;
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }
    /// <summary>
    /// Step 0 sets up +0x54, +0x56, +0x24, +0x19, +0x5A, +0x16 and +0x6C. Every frame it then
    /// writes a sine-based value, taken from the global counter, to +0x1E.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // 0x801B6E58
    public static void func_801B6E58(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x18, c.RA);
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.V0 = mem.ReadU16(c.S1 + 0x2C);
        if (c.V0 != 0) {
            c.A1 = 0x88880000;
        } else {
            c.A1 = 0x88880000;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x0AB0;
            c.RA = 0x801B6E8C;
            RNO0_InitializeEntity(c, m);
            c.V0 = 0xFFFF8002;
            mem.WriteU16(c.S1 + 0x54, (ushort)c.V0);
            c.V0 = 0x0021;
            mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.V0 = 0x0050;
            mem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            c.V0 = 0x000C;
            mem.WriteU8(c.S1 + 0x19, (byte)c.V0);
            c.V0 = 0x0060;
            mem.WriteU16(c.S1 + 0x5A, (ushort)0);
            mem.WriteU16(c.S1 + 0x16, (ushort)0);
            mem.WriteU8(c.S1 + 0x6C, (byte)c.V0);
            c.A1 = 0x88880000;
        }
        // Multiplying by 0x88888889 and keeping HI>>6 divides by 120. Subtracting q*120, built as
        // ((q<<4)-q)<<3, leaves the counter mod 120.
        c.A0 = 0x80040000;
        c.A0 = mem.ReadU32(c.A0 - 0x3668);
        c.A1 = c.A1 | 0x8889;
        ulong frameProduct = (ulong)c.A0 * (ulong)c.A1;
        c.LO = (uint)frameProduct;
        c.HI = (uint)(frameProduct >> 32);
        c.V1 = c.HI;
        c.V1 = c.V1 >> 6;
        c.V0 = c.V1 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 3;
        c.A0 = c.A0 - c.V0;
        // The remainder scaled by 4096, plus 60 to round, then divided by 120 again gives an angle
        // that sweeps 0..4095 over 120 counts; e.g. remainder 30 gives (122880+60)/120 = 1024.
        c.A0 = c.A0 << 12;
        c.A0 = c.A0 + 0x3C;
        ulong angleProduct = (ulong)c.A0 * (ulong)c.A1;
        c.LO = (uint)angleProduct;
        c.HI = (uint)(angleProduct >> 32);
        c.A0 = c.HI;
        c.A0 = c.A0 >> 6;
        c.RA = 0x801B6F00;
        SoTN_main.rsin(c, m);
        // Only the low 16 bits of rsin's result are kept, shifted into the top of S0. When they
        // are zero, a routine is called through a function pointer with 0x06B7.
        c.S0 = c.V0 << 16;
        if (c.S0 != 0) {
            c.V0 = (uint)((int)c.S0 >> 22);
        } else {
            c.V0 = (uint)((int)c.S0 >> 22);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x06B7;
            c.RA = 0x801B6F20;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((int)c.S0 >> 22);
        }
        // S0>>22 plus S0>>23 is the sine divided by 64 plus the sine divided by 128, about 3/128
        // of it; e.g. 4096 gives 64+32 = 96 and -4096 gives -96.
        c.V1 = (uint)((int)c.S0 >> 23);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }
    /// <summary>
    /// Initializes on step 0, then acts only when the global counter is an exact multiple of 60.
    /// Param (+0x30) 0 calls a routine through a function pointer with 0x06B7. Params 1 and 2 call
    /// another with 0x06B7, a computed 0..127 value and -8 or 8. Other params do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    // 0x801B6F48
    public static void func_801B6F48(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 0x18;
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 0x2C);
        if (c.V0 != 0) {
            c.V0 = 0x88880000;
        } else {
            c.V0 = 0x88880000;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x0A5C;
            c.RA = 0x801B6F78;
            RNO0_InitializeEntity(c, m);
            c.V0 = 0x88880000;
        }
        c.A0 = 0x80040000;
        c.A0 = mem.ReadU32(c.A0 - 0x3668);
        c.V0 = c.V0 | 0x8889;
        // HI>>5 of the product with 0x88888889 divides by 60, and ((q<<4)-q)<<2 rebuilds q*60, so
        // equality means the counter is a multiple of 60.
        ulong frameProduct = (ulong)c.A0 * (ulong)c.V0;
        c.LO = (uint)frameProduct;
        c.HI = (uint)(frameProduct >> 32);
        c.V1 = c.HI;
        c.V1 = c.V1 >> 5;
        c.V0 = c.V1 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        if (c.A0 != c.V0) {
            c.V0 = 0x0001;
        } else {
            c.V0 = 0x0001;
            c.A0 = mem.ReadU16(c.S0 + 0x30);
            if (c.A0 == c.V0) {
                c.V0 = (int)c.A0 < 2 ? 1u : 0u;
            } else {
                c.V0 = (int)c.A0 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.A0 != 0) goto Epilogue;
                } else {
                    c.V0 = 0x0002;
                    if (c.A0 == c.V0) {
                        c.V0 = 0x66660000;
                        goto PanRight;
                    }
                    c.V0 = 0x66660000;
                    goto Epilogue;
                }
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x06B7;
                c.RA = 0x801B6FF8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                goto Epilogue;
            }
            // Param 1: (0x140 minus the block +0x02 halfword plus another global halfword, both
            // signed) times 2, divided by 5 through the 0x66666667 reciprocal. The sign fix-up
            // rounds toward zero; e.g. a sum of 70 gives 500/5 = 100.
            c.A0 = 0x66660000;
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x308E);
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x33DA);
            c.A0 = c.A0 | 0x6667;
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x0140;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 1;
            long leftProduct = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)leftProduct;
            c.HI = (uint)(leftProduct >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V0 = c.V0 - c.V1;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Negative results clamp to 0 and values of 0x80 or more to 0x7F before the low byte
            // is passed in A1.
            if ((int)c.V0 >= 0) {
                c.V0 = (int)c.V0 < 0x80 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V0 < 0x80 ? 1u : 0u;
                c.A1 = 0;
                goto LeftClamped;
            }
            if (c.V0 != 0) {
                c.A0 = 0x06B7;
                goto LeftReady;
            }
            c.A0 = 0x06B7;
            c.A1 = 0x007F;
            LeftClamped: ;
            c.A0 = 0x06B7;
            LeftReady: ;
            c.A1 = c.A1 & 0xFF;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37A8);
            c.A2 = 0xFFFFFFF8;
            goto PlaySound;
            // Param 2: (signed block +0x02 halfword + 0x40) * 2 / 5, clamped the same way and sent
            // with 8 in A2 instead of -8; e.g. 200 gives 528/5 = 105.
            PanRight: ;
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x33DA);
            c.V0 = c.V0 | 0x6667;
            c.V1 = c.V1 + 0x40;
            c.V1 = c.V1 << 1;
            long rightProduct = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)rightProduct;
            c.HI = (uint)(rightProduct >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V0 = c.V0 - c.V1;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 >= 0) {
                c.V0 = (int)c.V0 < 0x80 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V0 < 0x80 ? 1u : 0u;
                c.A1 = 0;
                goto RightClamped;
            }
            if (c.V0 != 0) {
                c.A0 = 0x06B7;
                goto RightReady;
            }
            c.A0 = 0x06B7;
            c.A1 = 0x007F;
            RightClamped: ;
            c.A0 = 0x06B7;
            RightReady: ;
            c.A1 = c.A1 & 0xFF;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37A8);
            c.A2 = 0x0008;
            PlaySound: ;
            c.RA = 0x801B70E8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
        Epilogue: ;
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    // 0x801B70FC
    public static void func_801B70FC(CpuContext c, IMemory m) {
    }
}
