/*
 * Per-frame handlers and one helper, each working on emulated CPU registers (CpuContext) and
 * PSMemory RAM, with arguments in A0–A3, results in V0, and S0–S3 and RA saved on an emulated
 * stack frame. The entity handlers receive an entity record address in A0. They use a step
 * halfword at +0x2C to choose what to do on each call, and they call InitializeEntity,
 * DestroyEntity, AllocEntity and indirect targets through Dispatcher.Call. EntityHeartDrop_rcat
 * keeps a pickup-flag bit array in RAM. EntityMessageBox_rcat drives a chain of records through a
 * fixed sequence of stages. CheckColliderOffsets_rcat packs one bit per probe point into a byte.
 * EntityUnkId13_rcat follows a linked entity and spawns a child every sixth call.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rcat {
    /// <summary>
    /// Handles the entity at A0 (kept in A2). It has two phases: a first call when the step at
    /// +0x2C is zero, and later calls. Both phases end by calling the routine whose address is
    /// stored at +0xB8, unless the entity was destroyed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityHeartDrop_rcat(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if m is not a PSMemory. Every read and write below
        // goes through rdram.
        PSMemory rdram = (PSMemory)m;
        // A 0x18-byte frame is opened. RA is saved at SP+0x10 because the calls below overwrite
        // it, and L1 restores both.
        c.SP = c.SP - 0x18u;
        c.A2 = c.A0;
        rdram.WriteU32((uint)(c.SP + 0x10u), (uint)c.RA);
        c.V0 = rdram.ReadU16((uint)(c.A2 + 0x2Cu));
        if (c.V0 != 0) {
            c.V0 = (uint)((c.V0 < 5u) ? 1 : 0);
        } else {
            c.V0 = (uint)((c.V0 < 5u) ? 1 : 0);
            // Setup: the parameter halfword at +0x30 plus 0x1F8 gives a bit index into a flag
            // array. The index is kept at +0xB4 so later calls mark the same bit.
            c.V0 = rdram.ReadU16((uint)(c.A2 + 0x30u));
            c.A0 = c.V0 + 0x1F8u;
            c.V0 = c.A0;
            rdram.WriteU16((uint)(c.A2 + 0xB4u), (ushort)c.V0);
            c.V0 = (uint)((ushort)c.V0);
            // Bit test: byte 0x8003BEEC + (index >> 3), bit (index & 7). For example, params 3
            // give index 0x1FB, which tests bit 3 of byte 0x8003BF2B.
            c.V0 = (uint)(c.V0 >> (int)3);
            c.At = 0x80040000u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = rdram.ReadU8((uint)(c.At - 0x4114u));
            c.V1 = c.A0 & 0x7u;
            c.V0 = (uint)((int)c.V0 >> (int)((int)c.V1 & 0x1F));
            c.V0 = c.V0 & 0x1u;
            // A0 is turned back into the raw parameter value on both paths.
            if (c.V0 == 0u) {
                c.A0 = c.A0 - 0x1F8u;
            } else {
                c.A0 = c.A0 - 0x1F8u;
                // If the bit is already set, the entity is destroyed at once and the jump to L1
                // skips the indirect call.
                c.A0 = c.A2;
                c.RA = 0x801BAB64u;
                DestroyEntity_rcat(c, m);
                goto L1;
            }
            // The halfword table at 0x801813C8 is indexed by the 16-bit parameter, two bytes per
            // entry.
            c.V0 = (uint)((ushort)c.A0);
            c.V0 = (uint)(c.V0 << (int)1);
            c.At = 0x80180000u;
            c.At = (uint)(c.At + c.V0);
            c.A0 = rdram.ReadU16((uint)(c.At + 0x13C8u));
            // Entries below 0x80 select the routine at 0x801B8D88. Larger entries select the one
            // at 0x801B979C and have 0x80 subtracted. For example, entry 0x85 becomes 0x05 with
            // the second routine, while entry 0x12 stays 0x12 with the first.
            c.V0 = (uint)(c.A0 < 0x80u ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 0x801C0000u;
                c.V0 = (uint)(c.V0 - 0x7278u);
                rdram.WriteU32((uint)(c.A2 + 0xB8u), (uint)c.V0);
            } else {
                c.V0 = 0x801C0000u;
                c.V0 = (uint)(c.V0 - 0x6864u);
                rdram.WriteU32((uint)(c.A2 + 0xB8u), (uint)c.V0);
                c.A0 = c.A0 - 0x80u;
            }
            // The adjusted entry plus 0x8000 replaces the parameter at +0x30. For example, 0x05 is
            // stored as 0x8005.
            c.V0 = 0x8000u;
            c.V0 = c.A0 + c.V0;
            rdram.WriteU16((uint)(c.A2 + 0x30u), (ushort)c.V0);
            // Setup does not return early: the routine just stored at +0xB8 also runs on this
            // first call.
            goto L0;
        }
        // The bit index saved during setup is reloaded, so the same byte and bit are addressed.
        c.A0 = rdram.ReadU16((uint)(c.A2 + 0xB4u));
        if (c.V0 != 0) {
            // While the step is 1–4, a nonzero byte at +0x48 marks the flag. A zero byte leaves
            // everything unchanged.
            c.V0 = rdram.ReadU8((uint)(c.A2 + 0x48u));
            if (c.V0 == 0) {
                c.A1 = c.A0 >> 3;
            } else {
                c.A1 = c.A0 >> 3;
                c.A0 = c.A0 & 0x7u;
                c.V0 = 1u;
                c.At = 0x80040000u;
                c.At = (uint)(c.At + c.A1);
                c.V1 = rdram.ReadU8((uint)(c.At - 0x4114u));
                c.V0 = (uint)(c.V0 << (int)((int)c.A0 & 0x1F));
                c.V1 = c.V1 | c.V0;
                c.V0 = 5u;
                c.At = 0x80040000u;
                c.At = (uint)(c.At + c.A1);
                rdram.WriteU8((uint)(c.At - 0x4114u), (byte)c.V1);
                // Step 5 makes V0 zero on later calls, so the flag is marked only once.
                rdram.WriteU16((uint)(c.A2 + 0x2Cu), (ushort)c.V0);
            }
        }
        // Indirect call: A0 is the entity, and Dispatcher.Call resolves the address read from
        // +0xB8.
        L0:
        c.V0 = rdram.ReadU32((uint)(c.A2 + 0xB8u));
        c.A0 = c.A2;
        c.RA = 0x801BAC1Cu;
        Dispatcher.Call(c, m, c.V0);
        // Reached after the indirect call, or directly after DestroyEntity.
        L1:
        c.RA = rdram.ReadU32((uint)(c.SP + 0x10u));
        c.SP = c.SP + 0x18u;
    }

    /// <summary>
    /// Runs one stage of a chain of records, chosen by the step at +0x2C through a five-entry
    /// address table. Stages shown: set up the chain, clear an image area and lay out the records,
    /// render text into a buffer, animate for eight calls, and count down a lifetime. The record
    /// index saved at +0x64, the size at +0x80/+0x82 and the counter at +0x86 carry state between
    /// calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_rcat(CpuContext c, IMemory m) {
        PSMemory rdram = (PSMemory)m;
        // The 0x50-byte frame saves S0–S3 and RA. S0 holds the entity address for the whole
        // method.
        c.SP = c.SP - 0x50u;
        rdram.WriteU32((uint)(c.SP + 0x38u), (uint)c.S0);
        c.S0 = c.A0;
        rdram.WriteU32((uint)(c.SP + 0x48u), (uint)c.RA);
        rdram.WriteU32((uint)(c.SP + 0x44u), (uint)c.S3);
        rdram.WriteU32((uint)(c.SP + 0x40u), (uint)c.S2);
        rdram.WriteU32((uint)(c.SP + 0x3Cu), (uint)c.S1);
        c.V1 = rdram.ReadU16((uint)(c.S0 + 0x2Cu));
        // A step of 5 or more selects no case and goes straight to the epilogue.
        c.V0 = (uint)((c.V1 < 5u) ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = (uint)((ushort)c.V1);
            c.V0 = (uint)(c.V0 << (int)2);
        } else {
            c.V0 = (uint)((ushort)c.V1);
            c.V0 = (uint)(c.V0 << (int)2);
            // Table address 0x801AF788 + step*4. Known targets jump to the inline labels below.
            // Any other value is called through Dispatcher.Call, and the method then returns.
            c.At = 0x801B0000u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = rdram.ReadU32((uint)(c.At - 0x878u));
            uint _switch0 = c.V0;
            if (_switch0 <= 0x801BAD58u) {
                if (_switch0 == 0x801BAC74u) goto L0;
                if (_switch0 == 0x801BAD58u) goto L1;
            } else {
                if (_switch0 == 0x801BAF34u) goto L3;
                if (_switch0 == 0x801BB00Cu) goto L4;
                if (_switch0 == 0x801BB110u) goto L7;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L0:
            c.A0 = 0x80180000u;
            c.A0 = (uint)(c.A0 + 0xFB8u);
            c.RA = 0x801BAC84u;
            InitializeEntity_rcat(c, m);
            c.V1 = 0x10000u;
            // The word at +0x34 gets bit 0x10000 set and bit 0x8000000 toggled.
            c.V0 = rdram.ReadU32((uint)(c.S0 + 0x34u));
            c.A0 = rdram.ReadU16((uint)(c.S0 + 0x30u));
            c.V0 = c.V0 | c.V1;
            c.V1 = 0x8000000u;
            c.V0 = c.V0 ^ c.V1;
            // A zero parameter at +0x30 is replaced by 0x60. L7 compares its counter against this
            // value.
            if (c.A0 != 0) {
                rdram.WriteU32((uint)(c.S0 + 0x34u), (uint)c.V0);
            } else {
                rdram.WriteU32((uint)(c.S0 + 0x34u), (uint)c.V0);
                c.V0 = 0x60u;
                rdram.WriteU16((uint)(c.S0 + 0x30u), (ushort)c.V0);
            }
            // Calls the routine whose address is stored at 0x8003C7B8, with A0 = 4 and A1 = 3. The
            // low 16 bits of V0, sign-extended, are taken as a record index.
            c.A0 = 4u;
            c.V0 = 0x80040000u;
            c.V0 = rdram.ReadU32((uint)(c.V0 - 0x3848u));
            c.A1 = 3u;
            c.RA = 0x801BACC4u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            // An index of -1 resets the step to 0, so setup is tried again on the next call.
            if (c.A0 != c.V0) {
                c.V0 = (uint)(c.A0 << (int)1);
            } else {
                c.V0 = (uint)(c.A0 << (int)1);
                rdram.WriteU16((uint)(c.S0 + 0x2Cu), (ushort)0x0u);
                goto L8;
            }
            // ((i*2 + i)*4 + i)*4 = i*0x34, added to 0x80086FEC. For example, index 2 gives 0x68,
            // so the record is at 0x80087054.
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)(c.V0 << (int)2);
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)(c.V0 << (int)2);
            c.V1 = 0x80080000u;
            c.V1 = (uint)(c.V1 + 0x6FECu);
            c.A1 = c.V0 + c.V1;
            c.V0 = rdram.ReadU32((uint)(c.S0 + 0x34u));
            c.V1 = 0x800000u;
            // The index is saved at +0x64 so the later stages can find the same record.
            rdram.WriteU32((uint)(c.S0 + 0x64u), (uint)c.A0);
            c.V0 = c.V0 | c.V1;
            // Starting at the record address, each node gets 8 at +0x32, then the walk follows the
            // word at +0x0 until it is zero.
            if (c.A1 == 0) {
                rdram.WriteU32((uint)(c.S0 + 0x34u), (uint)c.V0);
            } else {
                rdram.WriteU32((uint)(c.S0 + 0x34u), (uint)c.V0);
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    rdram.WriteU16((uint)(c.A1 + 0x32u), (ushort)c.V0);
                    c.A1 = rdram.ReadU32((uint)(c.A1 + 0x0u));
                } while (c.A1 != 0);
            }
            // The first two bytes at the data pointer +0x7C are stored as width (+0x80) and height
            // (+0x82). The pointer then moves 2 bytes forward to the text.
            c.A0 = rdram.ReadU32((uint)(c.S0 + 0x7Cu));
            c.V0 = rdram.ReadU8((uint)(c.A0 + 0x0u));
            rdram.WriteU16((uint)(c.S0 + 0x80u), (ushort)c.V0);
            c.V0 = rdram.ReadU32((uint)(c.S0 + 0x7Cu));
            c.V1 = rdram.ReadU8((uint)(c.A0 + 0x1u));
            c.V0 = (uint)(c.V0 + 0x2u);
            rdram.WriteU32((uint)(c.S0 + 0x7Cu), (uint)c.V0);
            rdram.WriteU16((uint)(c.S0 + 0x82u), (ushort)c.V1);
            // This case leaves the step unchanged.
            goto L8;

            L1:
            c.A0 = c.SP + 0x20u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 0x180u;
            rdram.WriteU16((uint)(c.SP + 0x22u), (ushort)c.V0);
            c.V0 = 0x40u;
            rdram.WriteU16((uint)(c.SP + 0x20u), (ushort)0x0u);
            rdram.WriteU16((uint)(c.SP + 0x24u), (ushort)c.V0);
            c.V0 = rdram.ReadU16((uint)(c.S0 + 0x82u));
            c.A3 = 0u;
            rdram.WriteU16((uint)(c.SP + 0x26u), (ushort)c.V0);
            c.RA = 0x801BAD88u;
            SoTN_main.ClearImage(c, m);
            c.V1 = rdram.ReadU32((uint)(c.S0 + 0x64u));
            c.V0 = (uint)(c.V1 << (int)1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << (int)2);
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)(c.V0 << (int)2);
            c.V1 = 0x80080000u;
            c.V1 = (uint)(c.V1 + 0x6FECu);
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                // A2 counts nodes from 0, and A0 holds the constant 0x80 that is written into
                // several bytes.
                c.A0 = 0x80u;
                do {
                    Interrupts.Poll(c, m);
                    if (c.A2 != 0) {
                        c.V0 = 0x3u;
                    } else {
                        // Node 0 is placed at the entity's position (+0x2, +0x6) minus half the
                        // size. For x 128, y 100 and size 64×16, it is placed at (96, 92). It also
                        // gets 0x80 at +0xD and the width and height bytes at +0x18/+0x19.
                        c.V0 = 0x3u;
                        c.V0 = 0x6u;
                        rdram.WriteU8((uint)(c.A1 + 0x7u), (byte)c.V0);
                        c.V0 = 0x10u;
                        rdram.WriteU16((uint)(c.A1 + 0x1Au), (ushort)c.V0);
                        c.V0 = rdram.ReadU16((uint)(c.S0 + 0x80u));
                        c.V1 = rdram.ReadU16((uint)(c.S0 + 0x2u));
                        c.V0 = (uint)((ushort)c.V0);
                        c.V0 = (uint)(c.V0 >> (int)1);
                        c.V1 = c.V1 - c.V0;
                        rdram.WriteU16((uint)(c.A1 + 0x8u), (ushort)c.V1);
                        c.V0 = rdram.ReadU16((uint)(c.S0 + 0x82u));
                        c.V1 = rdram.ReadU16((uint)(c.S0 + 0x6u));
                        rdram.WriteU8((uint)(c.A1 + 0xCu), (byte)0x0u);
                        rdram.WriteU8((uint)(c.A1 + 0xDu), (byte)c.A0);
                        c.V0 = (uint)((ushort)c.V0);
                        c.V0 = (uint)(c.V0 >> (int)1);
                        c.V1 = c.V1 - c.V0;
                        rdram.WriteU16((uint)(c.A1 + 0xAu), (ushort)c.V1);
                        c.V0 = rdram.ReadU8((uint)(c.S0 + 0x80u));
                        rdram.WriteU8((uint)(c.A1 + 0x18u), (byte)c.V0);
                        c.V1 = rdram.ReadU8((uint)(c.S0 + 0x82u));
                        c.V0 = 0x1A1u;
                        rdram.WriteU16((uint)(c.A1 + 0xEu), (ushort)c.V0);
                        c.V0 = 0x1FDu;
                        rdram.WriteU16((uint)(c.A1 + 0x26u), (ushort)c.V0);
                        c.V0 = 0x8u;
                        rdram.WriteU16((uint)(c.A1 + 0x32u), (ushort)c.V0);
                        rdram.WriteU8((uint)(c.A1 + 0x19u), (byte)c.V1);
                        goto L2;
                    }
                    // Later nodes get 3 at +7. Their x range runs from x − w/2 − 4 to x + w/2 + 4,
                    // which is 92 to 164 in the example, and 12 bytes at +4..+6, +0x10..+0x12,
                    // +0x1C..+0x1E and +0x28..+0x2A are cleared.
                    rdram.WriteU8((uint)(c.A1 + 0x7u), (byte)c.V0);
                    c.V1 = rdram.ReadU16((uint)(c.S0 + 0x80u));
                    c.V0 = rdram.ReadU16((uint)(c.S0 + 0x2u));
                    c.V1 = (uint)((ushort)c.V1);
                    c.V1 = (uint)(c.V1 >> (int)1);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 0x4u;
                    rdram.WriteU16((uint)(c.A1 + 0x20u), (ushort)c.V0);
                    rdram.WriteU16((uint)(c.A1 + 0x8u), (ushort)c.V0);
                    c.V1 = rdram.ReadU16((uint)(c.S0 + 0x80u));
                    c.V0 = rdram.ReadU16((uint)(c.S0 + 0x2u));
                    rdram.WriteU8((uint)(c.A1 + 0x28u), (byte)0x0u);
                    rdram.WriteU8((uint)(c.A1 + 0x1Cu), (byte)0x0u);
                    rdram.WriteU8((uint)(c.A1 + 0x10u), (byte)0x0u);
                    rdram.WriteU8((uint)(c.A1 + 0x4u), (byte)0x0u);
                    rdram.WriteU8((uint)(c.A1 + 0x29u), (byte)0x0u);
                    rdram.WriteU8((uint)(c.A1 + 0x1Du), (byte)0x0u);
                    rdram.WriteU8((uint)(c.A1 + 0x11u), (byte)0x0u);
                    rdram.WriteU8((uint)(c.A1 + 0x5u), (byte)0x0u);
                    rdram.WriteU8((uint)(c.A1 + 0x2Au), (byte)0x0u);
                    rdram.WriteU8((uint)(c.A1 + 0x1Eu), (byte)0x0u);
                    rdram.WriteU8((uint)(c.A1 + 0x12u), (byte)0x0u);
                    rdram.WriteU8((uint)(c.A1 + 0x6u), (byte)0x0u);
                    c.V1 = (uint)((ushort)c.V1);
                    c.V1 = (uint)(c.V1 >> (int)1);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 0x4u;
                    rdram.WriteU16((uint)(c.A1 + 0x2Cu), (ushort)c.V0);
                    rdram.WriteU16((uint)(c.A1 + 0x14u), (ushort)c.V0);
                    c.V0 = 0x1u;
                    // Node 1 takes y − h/2 − 4 (88) and sets the third byte of each group to 0x80.
                    // Nodes 2 and later take y + h/2 + 4 (112) and set the second byte.
                    if (c.A2 == c.V0) {
                        c.V1 = rdram.ReadU16((uint)(c.S0 + 0x82u));
                        c.V0 = rdram.ReadU16((uint)(c.S0 + 0x6u));
                        rdram.WriteU8((uint)(c.A1 + 0x2Au), (byte)c.A0);
                        rdram.WriteU8((uint)(c.A1 + 0x1Eu), (byte)c.A0);
                        rdram.WriteU8((uint)(c.A1 + 0x12u), (byte)c.A0);
                        rdram.WriteU8((uint)(c.A1 + 0x6u), (byte)c.A0);
                        c.V1 = (uint)((ushort)c.V1);
                        c.V1 = (uint)(c.V1 >> (int)1);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 0x4u;
                    } else {
                        c.V1 = rdram.ReadU16((uint)(c.S0 + 0x82u));
                        c.V0 = rdram.ReadU16((uint)(c.S0 + 0x6u));
                        rdram.WriteU8((uint)(c.A1 + 0x29u), (byte)c.A0);
                        rdram.WriteU8((uint)(c.A1 + 0x1Du), (byte)c.A0);
                        rdram.WriteU8((uint)(c.A1 + 0x11u), (byte)c.A0);
                        rdram.WriteU8((uint)(c.A1 + 0x5u), (byte)c.A0);
                        c.V1 = (uint)((ushort)c.V1);
                        c.V1 = (uint)(c.V1 >> (int)1);
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 0x4u;
                    }
                    // The chosen y is written into all four halfwords +0xA, +0x16, +0x22 and
                    // +0x2E.
                    rdram.WriteU16((uint)(c.A1 + 0x2Eu), (ushort)c.V0);
                    rdram.WriteU16((uint)(c.A1 + 0x22u), (ushort)c.V0);
                    rdram.WriteU16((uint)(c.A1 + 0x16u), (ushort)c.V0);
                    rdram.WriteU16((uint)(c.A1 + 0xAu), (ushort)c.V0);
                    c.V0 = 0x1FCu;
                    rdram.WriteU16((uint)(c.A1 + 0x26u), (ushort)c.V0);
                    c.V0 = 0x11u;
                    rdram.WriteU16((uint)(c.A1 + 0x32u), (ushort)c.V0);
                    L2:
                    c.A1 = rdram.ReadU32((uint)(c.A1 + 0x0u));
                    if (c.A1 == 0) {
                        break;
                    }
                    c.A2 = c.A2 + 0x1u;
                } while (true);
                c.A2 = c.A2 + 0x1u;
            }
            // The step increases by one through L6.
            c.V0 = rdram.ReadU16((uint)(c.S0 + 0x2Cu));
            c.V0 = c.V0 + 0x1u;
            goto L6;
            L3:
            c.V0 = rdram.ReadU16((uint)(c.S0 + 0x80u));
            c.V1 = rdram.ReadU16((uint)(c.S0 + 0x82u));
            c.V0 = (uint)((ushort)c.V0);
            c.V0 = (uint)(c.V0 >> (int)1);
            long _muldivLocal0 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)(_muldivLocal0 & 0xFFFFFFFFL);
            c.HI =  (uint)((_muldivLocal0 >> 32) & 0xFFFFFFFFL);;
            // The text buffer starts at 0x8007EFE4, and S1 is the write position.
            c.S2 = 0x80080000u;
            c.S2 = (uint)(c.S2 - 0x101Cu);
            c.S1 = c.S2;
            c.A0 = rdram.ReadU32((uint)(c.S0 + 0x7Cu));
            c.A2 = 0x0u;
            c.V0 = c.LO;
            // If n ≤ 0, the buffer is not cleared. Otherwise n bytes are zeroed, and n is
            // recomputed from +0x80/+0x82 on each pass.
            if ((int)c.V0 <= 0) {
                rdram.WriteU16((uint)(c.SP + 0x28u), (ushort)0x0u);
            } else {
                rdram.WriteU16((uint)(c.SP + 0x28u), (ushort)0x0u);
                do {
                    Interrupts.Poll(c, m);
                    rdram.WriteU8((uint)(c.S1 + 0x0u), (byte)0x0u);
                    c.V0 = rdram.ReadU16((uint)(c.S0 + 0x80u));
                    c.V1 = rdram.ReadU16((uint)(c.S0 + 0x82u));
                    c.V0 = (uint)((ushort)c.V0);
                    c.V0 = (uint)(c.V0 >> (int)1);
                    long _muldivLocal1 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)(_muldivLocal1 & 0xFFFFFFFFL);
                    c.HI =  (uint)((_muldivLocal1 >> 32) & 0xFFFFFFFFL);;
                    c.A2 = c.A2 + 0x1u;
                    c.V0 = c.LO;
                    c.V0 = (uint)(((int)c.A2 < (int)c.V0) ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 0x1u;
                } while (true);
                c.S1 = c.S1 + 0x1u;
                // The write position goes back to the start of the buffer before the text is
                // drawn.
                c.S1 = c.S2;
            }
            // S3 = 1 is the line-break code.
            c.S3 = 0x1u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = rdram.ReadU8((uint)(c.A0 + 0x0u));
                // A zero byte ends the text. A1 = 0 is then passed to LoadTPage.
                if (c.V0 == 0) {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                // Line break: skip the code, reset the cursor halfword at SP+0x28, and set S1 to
                // buffer + width*8, measured from the buffer start. Width 64 gives offset 0x200.
                if (c.V0 != c.S3) {
                    c.A1 = c.SP + 0x28u;
                } else {
                    c.A1 = c.SP + 0x28u;
                    c.V0 = rdram.ReadU16((uint)(c.S0 + 0x80u));
                    c.A0 = c.A0 + 0x1u;
                    rdram.WriteU16((uint)(c.SP + 0x28u), (ushort)0x0u);
                    c.V0 = (uint)((ushort)c.V0);
                    c.V0 = (uint)(c.V0 << (int)3);
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                // BlitChar gets the text pointer (A0), the cursor address (A1), the destination
                // (A2) and width/2 (A3). Its V0 becomes the next text pointer.
                c.A3 = rdram.ReadU16((uint)(c.S0 + 0x80u));
                c.A2 = c.S1;
                c.A3 = (uint)((ushort)c.A3);
                c.A3 = (uint)(c.A3 >> (int)1);
                c.RA = 0x801BAFD4u;
                BlitChar_rcat(c, m);
                c.A0 = c.V0;
            } while (true);
            // LoadTPage gets the buffer in A0, 0 in A2 and A3, and stack words 0x180, width and
            // height at SP+0x10..0x18.
            c.A0 = c.S2;
            c.V0 = 0x180u;
            rdram.WriteU32((uint)(c.SP + 0x10u), (uint)c.V0);
            c.V0 = rdram.ReadU16((uint)(c.S0 + 0x80u));
            c.A2 = 0u;
            rdram.WriteU32((uint)(c.SP + 0x14u), (uint)c.V0);
            c.V0 = rdram.ReadU16((uint)(c.S0 + 0x82u));
            c.A3 = 0u;
            rdram.WriteU32((uint)(c.SP + 0x18u), (uint)c.V0);
            c.RA = 0x801BB004u;
            SoTN_main.LoadTPage(c, m);
            // L5 resets the counter at +0x86 and advances the step.
            goto L5;
            L4:
            c.V0 = rdram.ReadU16((uint)(c.S0 + 0x86u));
            c.V1 = rdram.ReadU32((uint)(c.S0 + 0x64u));
            c.V0 = c.V0 + 0x1u;
            rdram.WriteU16((uint)(c.S0 + 0x86u), (ushort)c.V0);
            // This stage loads the first node's address from the word stored in the record.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)(c.V0 << (int)2);
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)(c.V0 << (int)2);
            c.At = 0x80080000u;
            c.At = (uint)(c.At + c.V0);
            c.A1 = rdram.ReadU32((uint)(c.At + 0x6FECu));
            if (c.A1 == 0) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                do {
                    Interrupts.Poll(c, m);
                    // delta = ((height + 8) * counter) / 8, rounded toward zero. For height 16 and
                    // counter 3, delta is 9. Node 0 sets its +0x22/+0x2E to its +0xA plus delta,
                    // and lowers bytes +0x12/+0x6 by 0x10.
                    if (c.A2 == 0) {
                        c.V0 = rdram.ReadU16((uint)(c.S0 + 0x82u));
                        c.V1 = rdram.ReadU16((uint)(c.S0 + 0x86u));
                        c.V0 = c.V0 + 0x8u;
                        long _muldivLocal2 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)(_muldivLocal2 & 0xFFFFFFFFL);
                        c.HI =  (uint)((_muldivLocal2 >> 32) & 0xFFFFFFFFL);;
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 0x7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> (int)3);
                        c.V1 = rdram.ReadU16((uint)(c.A1 + 0xAu));
                        c.A0 = rdram.ReadU8((uint)(c.A1 + 0x12u));
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 0x10u;
                        rdram.WriteU16((uint)(c.A1 + 0x2Eu), (ushort)c.V1);
                        rdram.WriteU16((uint)(c.A1 + 0x22u), (ushort)c.V1);
                        rdram.WriteU8((uint)(c.A1 + 0x12u), (byte)c.A0);
                        rdram.WriteU8((uint)(c.A1 + 0x6u), (byte)c.A0);
                    } else {
                        // Other nodes set +0xA/+0x16 to their +0x22 minus delta, and lower bytes
                        // +0x29/+0x1D by 0x10.
                        c.V0 = rdram.ReadU16((uint)(c.S0 + 0x82u));
                        c.V1 = rdram.ReadU16((uint)(c.S0 + 0x86u));
                        c.V0 = c.V0 + 0x8u;
                        long _muldivLocal3 = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)(_muldivLocal3 & 0xFFFFFFFFL);
                        c.HI =  (uint)((_muldivLocal3 >> 32) & 0xFFFFFFFFL);;
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 0x7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> (int)3);
                        c.V1 = rdram.ReadU16((uint)(c.A1 + 0x22u));
                        c.A0 = rdram.ReadU8((uint)(c.A1 + 0x29u));
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 0x10u;
                        rdram.WriteU16((uint)(c.A1 + 0x16u), (ushort)c.V1);
                        rdram.WriteU16((uint)(c.A1 + 0xAu), (ushort)c.V1);
                        rdram.WriteU8((uint)(c.A1 + 0x29u), (byte)c.A0);
                        rdram.WriteU8((uint)(c.A1 + 0x1Du), (byte)c.A0);
                    }
                    c.A1 = rdram.ReadU32((uint)(c.A1 + 0x0u));
                    if (c.A1 == 0) {
                        break;
                    }
                    c.A2 = c.A2 + 0x1u;
                } while (true);
                c.A2 = c.A2 + 0x1u;
            }
            // The stage ends after the eighth call, when the counter equals 8. Earlier calls
            // return with the step unchanged.
            c.V1 = rdram.ReadU16((uint)(c.S0 + 0x86u));
            c.V0 = 0x8u;
            if (c.V1 != c.V0) {
                goto L8;
            }
            L5:
            c.V0 = rdram.ReadU16((uint)(c.S0 + 0x2Cu));
            rdram.WriteU16((uint)(c.S0 + 0x86u), (ushort)0x0u);
            c.V0 = c.V0 + 0x1u;
            L6:
            rdram.WriteU16((uint)(c.S0 + 0x2Cu), (ushort)c.V0);
            goto L8;

            L7:
            c.V1 = rdram.ReadU32((uint)(c.S0 + 0x64u));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)(c.V0 << (int)2);
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)(c.V0 << (int)2);
            c.At = 0x80080000u;
            c.At = (uint)(c.At + c.V0);
            rdram.WriteU16((uint)(c.At + 0x701Eu), (ushort)0x0u);
            // The counter increases on each call. The entity is destroyed once the parameter at
            // +0x30 is lower than the counter, unsigned 16-bit, which for 0x60 happens when the
            // counter reaches 0x61.
            c.V0 = rdram.ReadU16((uint)(c.S0 + 0x86u));
            c.V0 = c.V0 + 0x1u;
            rdram.WriteU16((uint)(c.S0 + 0x86u), (ushort)c.V0);
            c.V1 = rdram.ReadU16((uint)(c.S0 + 0x86u));
            c.V0 = rdram.ReadU16((uint)(c.S0 + 0x30u));
            c.V0 = (uint)(((ushort)c.V0 < (ushort)c.V1) ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = c.S0;
                c.RA = 0x801BB168u;
                DestroyEntity_rcat(c, m);
            }
        }
        // Shared epilogue: restores RA and S0–S3 and releases the 0x50-byte frame.
        L8:
        c.RA = rdram.ReadU32((uint)(c.SP + 0x48u));
        c.S3 = rdram.ReadU32((uint)(c.SP + 0x44u));
        c.S2 = rdram.ReadU32((uint)(c.SP + 0x40u));
        c.S1 = rdram.ReadU32((uint)(c.SP + 0x3Cu));
        c.S0 = rdram.ReadU32((uint)(c.SP + 0x38u));
        c.SP = c.SP + 0x50u;
    }

    /// <summary>
    /// Walks a list at A0 of 16-bit (dx, dy) pairs ended by 0xFF and probes each point through an
    /// indirect call. It returns in V0 a byte with one bit per pair. The first pair ends in the
    /// highest bit: results 1, 0, 1 give 0b101. Only the last eight pairs fit in the byte. A1's low
    /// byte selects mirroring of dx.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckColliderOffsets_rcat(CpuContext c, IMemory m) {
        PSMemory rdram = (PSMemory)m;
        // The frame saves S0–S2 and RA. S0 walks the list, S1 accumulates bits and S2 keeps the
        // mirror flag.
        c.SP = c.SP - 0x58u;
        rdram.WriteU32((uint)(c.SP + 0x48u), (uint)c.S0);
        c.S0 = c.A0;
        rdram.WriteU32((uint)(c.SP + 0x4Cu), (uint)c.S1);
        c.S1 = 0x0u;
        rdram.WriteU32((uint)(c.SP + 0x50u), (uint)c.S2);
        c.S2 = c.A1;
        c.V0 = 0xFFu;
        rdram.WriteU32((uint)(c.SP + 0x54u), (uint)c.RA);
        // The terminator test at L2 runs before the first probe, so an empty list returns 0.
        goto L2;
        L0:
        Interrupts.Poll(c, m);
        if (c.V0 == 0) {
            // Each probe shifts earlier bits up by one before its own bit is ORed in.
            c.S1 = c.S1 << 1;
        } else {
            c.S1 = c.S1 << 1;
            // Base coordinates come from the record whose address is stored at 0x8006C3B8: x is at
            // +0x2 and y at +0x6. A nonzero flag adds dx, and zero subtracts it.
            c.V0 = 0x80070000u;
            c.V0 = rdram.ReadU32((uint)(c.V0 - 0x3C48u));
            c.V0 = rdram.ReadU16((uint)(c.V0 + 0x2u));
            c.S0 = c.S0 + 0x2u;
            c.V0 = c.V0 + c.A0;
            goto L1;
        }
        c.V0 = 0x80070000u;
        c.V0 = rdram.ReadU32((uint)(c.V0 - 0x3C48u));
        c.V1 = rdram.ReadU16((uint)(c.S0 + 0x0u));
        c.V0 = rdram.ReadU16((uint)(c.V0 + 0x2u));
        c.S0 = c.S0 + 0x2u;
        c.V0 = c.V0 - c.V1;
        L1:
        c.A0 = c.V0;
        // The x and y results are truncated and sign-extended to 16 bits before the call.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = 0x80070000u;
        c.V0 = rdram.ReadU32((uint)(c.V0 - 0x3C48u));
        // Calls the routine stored at 0x8003C7BC with x (A0), y (A1), a result buffer at SP+0x10
        // (A2) and 0 (A3). Bit 0 of the first result word sets this probe's bit.
        c.A2 = c.SP + 0x10u;
        c.A1 = rdram.ReadU16((uint)(c.V0 + 0x6u));
        c.V0 = rdram.ReadU16((uint)(c.S0 + 0x0u));
        c.A3 = 0u;
        c.A1 = c.A1 + c.V0;
        c.A1 = c.A1 << 16;
        c.V0 = 0x80040000u;
        c.V0 = rdram.ReadU32((uint)(c.V0 - 0x3844u));
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801BB22Cu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = rdram.ReadU32((uint)(c.SP + 0x10u));
        c.V0 = c.V0 & 0x1u;
        if (c.V0 == 0) {
            c.S0 = c.S0 + 0x2u;
        } else {
            c.S0 = c.S0 + 0x2u;
            c.S1 = c.S1 | 0x1u;
        }
        c.V0 = 0xFFu;
        L2:
        c.V1 = (uint)((short)rdram.ReadU16((uint)(c.S0 + 0x0u)));
        c.A0 = rdram.ReadU16((uint)(c.S0 + 0x0u));
        if (c.V1 != c.V0) {
            c.V0 = c.S2 & 0xFFu;
            goto L0;
        }
        c.V0 = c.S2 & 0xFFu;
        // V0 gets the low 8 bits of the accumulated mask.
        c.V0 = c.S1 & 0xFFu;
        c.RA = rdram.ReadU32((uint)(c.SP + 0x54u));
        c.S2 = rdram.ReadU32((uint)(c.SP + 0x50u));
        c.S1 = rdram.ReadU32((uint)(c.SP + 0x4Cu));
        c.S0 = rdram.ReadU32((uint)(c.SP + 0x48u));
        c.SP = c.SP + 0x58u;
    }

    /// <summary>
    /// Entity that follows the entity whose address is at +0x80 and spawns a child every sixth
    /// call. It destroys itself when that entity's +0x26 differs from the value saved when it was
    /// set up.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId13_rcat(CpuContext c, IMemory m) {
        PSMemory rdram = (PSMemory)m;
        // The frame saves S0, S1 and RA. S0 is this entity, and S1 is the spawned child.
        c.SP = c.SP - 0x20u;
        rdram.WriteU32((uint)(c.SP + 0x10u), (uint)c.S0);
        c.S0 = c.A0;
        rdram.WriteU32((uint)(c.SP + 0x18u), (uint)c.RA);
        rdram.WriteU32((uint)(c.SP + 0x14u), (uint)c.S1);
        c.V1 = rdram.ReadU16((uint)(c.S0 + 0x2Cu));
        // Step 0 runs setup and falls into step 1. Step 1 goes to L0, and any other step returns
        // without doing anything.
        if (c.V1 == 0u) {
            c.V0 = 0x1u;
        } else {
            c.V0 = 0x1u;
            if (c.V1 != c.V0) {
                goto L1;
            }
            goto L0;
        }
        // After InitializeEntity with data at 0x80180FE8, the followed entity's +0x26 is saved at
        // +0x8C for the check at the end.
        c.A0 = 0x80180000u;
        c.A0 = (uint)(c.A0 + 0xFE8u);
        c.RA = 0x801BB2BCu;
        InitializeEntity_rcat(c, m);
        c.V0 = rdram.ReadU32((uint)(c.S0 + 0x80u));
        c.V0 = rdram.ReadU16((uint)(c.V0 + 0x26u));
        rdram.WriteU16((uint)(c.S0 + 0x8Cu), (ushort)c.V0);
        L0:
        c.V0 = rdram.ReadU8((uint)(c.S0 + 0x7Cu));
        c.V1 = c.V0 + 0x1u;
        c.V0 = (uint)((c.V0 < 5u) ? 1 : 0);
        if (c.V0 != 0) {
            rdram.WriteU8((uint)(c.S0 + 0x7Cu), (byte)c.V1);
        } else {
            rdram.WriteU8((uint)(c.S0 + 0x7Cu), (byte)c.V1);
            // AllocEntity is given the range 0x8007D858 to 0x8007EFD8. A zero V0 means no slot was
            // found. The spawn is then skipped, but the counter is still reset.
            c.A0 = 0x80080000u;
            c.A0 = (uint)(c.A0 - 0x27A8u);
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801BB2F8u;
            AllocEntity_rcat(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0) {
                c.A0 = 0x2u;
            } else {
                // The child is set up by CreateEntityFromEntity (A0 = 2, source = this, target =
                // child). It then gets 2 at +0x26, the address 0x801B95FC at +0x28 and this
                // entity's parameter at +0x30.
                c.A0 = 0x2u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 0x801BB310u;
                CreateEntityFromEntity_rcat(c, m);
                c.V0 = 0x2u;
                rdram.WriteU16((uint)(c.S1 + 0x26u), (ushort)c.V0);
                c.V0 = 0x801C0000u;
                c.V0 = (uint)(c.V0 - 0x6A04u);
                rdram.WriteU32((uint)(c.S1 + 0x28u), (uint)c.V0);
                c.V0 = rdram.ReadU16((uint)(c.S0 + 0x30u));
                rdram.WriteU16((uint)(c.S1 + 0x30u), (ushort)c.V0);
            }
            rdram.WriteU8((uint)(c.S0 + 0x7Cu), (byte)0x0u);
        }
        // The followed entity's position halfwords +0x2 and +0x6 are copied onto this entity on
        // each step-1 call.
        c.V0 = rdram.ReadU32((uint)(c.S0 + 0x80u));
        c.V1 = rdram.ReadU32((uint)(c.S0 + 0x80u));
        c.V0 = rdram.ReadU16((uint)(c.V0 + 0x2u));
        rdram.WriteU16((uint)(c.S0 + 0x2u), (ushort)c.V0);
        c.V0 = rdram.ReadU16((uint)(c.V1 + 0x6u));
        c.V1 = rdram.ReadU32((uint)(c.S0 + 0x80u));
        rdram.WriteU16((uint)(c.S0 + 0x6u), (ushort)c.V0);
        c.V1 = rdram.ReadU16((uint)(c.V1 + 0x26u));
        c.V0 = rdram.ReadU16((uint)(c.S0 + 0x8Cu));
        // A change in the followed entity's +0x26 since setup destroys this entity. The method
        // still returns normally through L1.
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 0x801BB370u;
            DestroyEntity_rcat(c, m);
        }
        L1:
        c.RA = rdram.ReadU32((uint)(c.SP + 0x18u));
        c.S1 = rdram.ReadU32((uint)(c.SP + 0x14u));
        c.S0 = rdram.ReadU32((uint)(c.SP + 0x10u));
        c.SP = c.SP + 0x20u;
    }
}
