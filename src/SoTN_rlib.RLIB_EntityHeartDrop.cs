/*
 * Four entity routines that run on an emulated MIPS register file (CpuContext) and a flat address
 * space (PSMemory). Each takes the entity address in A0 and saves RA and any callee-saved
 * registers it uses in its own stack frame. Three of them are state machines keyed on the halfword
 * step field at entity+0x2C. They share RLIB_InitializeEntity and DestroyEntity_rlib, and make
 * indirect calls through Dispatcher.Call on function addresses read from fixed memory words.
 * RLIB_EntityHeartDrop tests and later sets a bit in the array at 0x8003BEEC,
 * RLIB_EntityMessageBox renders a byte string via RLIB_BlitChar and animates a chain of records,
 * RLIB_CheckColliderOffsets returns a bitmask of point tests, and RLIB_EntityUnkId13 follows
 * another entity and spawns children.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rlib {
        /// <summary>
        /// On step 0 this routine derives a bit index from entity+0x30 and destroys the entity if
        /// that bit is already set at 0x8003BEEC; otherwise it picks a handler and rewrites +0x30.
        /// On steps 1 to 4, a nonzero byte at +0x48 sets the bit and moves to step 5. Every path
        /// that does not destroy the entity ends by calling the handler stored at +0xB8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_EntityHeartDrop(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            // Reserves a 0x18-byte frame; only RA is saved, at SP+0x10, and it is reloaded just
            // before the frame is popped.
            c.SP = c.SP - 0x18; /*entry*/
            // A2 holds the entity for the whole routine because A0 is reused as scratch and then
            // as the argument for calls.
            c.A2 = c.A0;
            memory.WriteU32(c.SP + 0x10, c.RA);
            c.V0 = memory.ReadU16(c.A2 + 0x2C) /* lhu $v0, 44($a2) */;
            bool destroyed = false;
            // Nonzero step: only steps 1 to 4 can set the bit; step 5 and above go straight to the
            // handler call below.
            if (c.V0 != 0) {
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                // +0xB4 holds the bit index stored at step 0; it is split into a byte offset
                // (index >> 3) and a bit position (index & 7).
                c.A0 = memory.ReadU16(c.A2 + 0xB4) /* lhu $a0, 180($a2) */;
                if (c.V0 != 0) {
                    // A nonzero byte at +0x48 triggers the marking; when it is zero, nothing
                    // changes on this call apart from the handler call.
                    c.V0 = memory.ReadU8(c.A2 + 0x48) /* lbu $v0, 72($a2) */;
                    c.A1 = c.A0 >> 3;
                    if (c.V0 != 0) {
                        // This is a read-modify-write of one byte: OR-ing in 1 << bit leaves the
                        // other seven bits intact. Example: index 0x1DB sets bit 3 of byte
                        // 0x8003BEEC + 59.
                        c.A0 = c.A0 & 7;
                        c.V0 = 1;
                        c.At = 0x80040000u;
                        c.At = c.At + c.A1;
                        c.V1 = memory.ReadU8(c.At - 0x4114) /* lbu $v1, -16660($at) */;
                        c.V0 = c.V0 << ((int)c.A0 & 31);
                        c.V1 = c.V1 | c.V0;
                        c.V0 = 0x5u;
                        c.At = 0x80040000u;
                        c.At = c.At + c.A1;
                        memory.WriteU8(c.At - 0x4114, (byte)(c.V1)) /* sb $v1, -16660($at) */;
                        // Step 5 keeps this branch from running again, since the step < 5 test
                        // fails from then on.
                        memory.WriteU16(c.A2 + 0x2C, (ushort)(c.V0)) /* sh $v0, 44($a2) */;
                    }
                }
            }
            else {
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                // At step 0 the bit index is +0x30 plus 0x1D8, saved at +0xB4 for the later steps.
                // Example: +0x30 = 3 gives index 0x1DB, byte offset 59, bit 3.
                c.V0 = memory.ReadU16(c.A2 + 0x30) /* lhu $v0, 48($a2) */;
                c.A0 = c.V0 + 0x1D8;
                c.V0 = c.A0;
                memory.WriteU16(c.A2 + 0xB4, (ushort)(c.V0)) /* sh $v0, 180($a2) */;
                c.V0 = (uint)(c.V0 & 0xFFFF);
                c.V0 = c.V0 >> 3;
                c.At = 0x80040000u;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU8(c.At - 0x4114) /* lbu $v0, -16660($at) */;
                c.V1 = c.A0 & 7;
                // The shift followed by a mask of 1 extracts a single bit; the byte read is at
                // most 0xFF, so the signed shift gives the same result as an unsigned one.
                c.V0 = (uint)(((int)c.V0) >> ((int)c.V1 & 31));
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    // Bit clear: subtracting 0x1D8 recovers the original +0x30 value, which
                    // indexes the halfword table at 0x80180BC8, two bytes per entry.
                    c.A0 = c.A0 - 0x1D8;
                    c.V0 = c.A0 & 0xFFFF;
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.A0 = memory.ReadU16(c.At + 0xBC8) /* lhu $a0, 3016($at) */;
                    // Entries below 0x80 select handler 0x801A7998 and are kept as is; entries of
                    // 0x80 or more select handler 0x801A83AC and have 0x80 subtracted.
                    c.V0 = (uint)(c.A0 < 0x80u ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 0x801A0000u;
                        c.V0 = c.V0 + 0x7998;
                        memory.WriteU32(c.A2 + 0xB8, c.V0) /* sw $v0, 184($a2) */;
                    }
                    else {
                        c.V0 = 0x801B0000u;
                        c.V0 = c.V0 - 0x7C54;
                        memory.WriteU32(c.A2 + 0xB8, c.V0) /* sw $v0, 184($a2) */;
                        c.A0 = c.A0 - 0x80;
                    }
                    // The chosen value plus 0x8000 replaces +0x30, overwriting the parameter read
                    // above. Example: entry 0x85 gives handler 0x801A83AC and +0x30 = 0x8005;
                    // entry 0x20 gives 0x801A7998 and +0x30 = 0x8020.
                    c.V0 = 0x8000u;
                    c.V0 = c.A0 + c.V0;
                    memory.WriteU16(c.A2 + 0x30, (ushort)(c.V0)) /* sh $v0, 48($a2) */;
                }
                else {
                    c.A0 = c.A0 - 0x1D8;
                    // Bit already set: the entity is destroyed, and the flag skips the handler
                    // call, so +0xB8 is never read on this path.
                    c.A0 = c.A2;
                    // RA is loaded with a return address before each call, as a call instruction
                    // would do, before control passes to the callee.
                    c.RA = 0x801A9774;
                    DestroyEntity_rlib(c, m);
                    destroyed = true;
                }
            }
            // Every surviving path calls the address in +0xB8 with A0 = entity. Step 0 writes that
            // pointer just above, so step 0 must have run before any later step reaches this call.
            if (!destroyed) {
                c.V0 = memory.ReadU32(c.A2 + 0xB8) /* lw $v0, 184($a2) */;
                c.A0 = c.A2;
                c.RA = 0x801A982C;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = memory.ReadU32(c.SP + 0x10) /* lw $ra, 16($sp) */;
            c.SP = c.SP + 0x18;
        }

        /// <summary>
        /// Five cases are chosen through the jump table at 0x801A07EC. They handle setup and record
        /// lookup; clearing an image area and laying out a chain of records; rendering a string and
        /// uploading it; an eight-call animation of the chain; and a timed teardown. Steps of 5 or
        /// more do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_EntityMessageBox(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            // Uses a 0x50-byte frame: S0 to S3 and RA are saved at SP+0x38..0x48, and
            // SP+0x10..0x2F is scratch for stack arguments, a four-halfword block and a text
            // cursor.
            c.SP = c.SP - 0x50; /*entry*/
            memory.WriteU32(c.SP + 0x38, c.S0);
            // S0 keeps the entity across calls because it is a callee-saved register.
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 0x48, c.RA);
            memory.WriteU32(c.SP + 0x44, c.S3);
            memory.WriteU32(c.SP + 0x40, c.S2);
            memory.WriteU32(c.SP + 0x3C, c.S1);
            c.V1 = memory.ReadU16(c.S0 + 0x2C) /* lhu $v1, 44($s0) */;
            // Steps 0 to 4 index the table; for 5 or more the routine only restores registers.
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            }
            else {
                // Each table entry is a 4-byte code address, so the step is scaled by 4; the
                // switch matches the loaded address against the five known targets.
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000u;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At + 0x7EC);
                uint b = c.V0;
                switch (b) { // switch jump table
                    case 0x801A9884u:
                        // Initialises the entity from the descriptor at 0x801805E0; apart from the
                        // failure path below, this case does not write the step itself.
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x5E0;
                        c.RA = 0x801A9894;
                        RLIB_InitializeEntity(c, m);
                        // The flags at +0x34 get bit 16 set and bit 27 toggled, and both branches
                        // store the same value. When +0x30 is zero it defaults to 0x60, which
                        // later serves as the frame limit in the teardown case.
                        c.V1 = 0x10000u;
                        c.V0 = memory.ReadU32(c.S0 + 0x34) /* lw $v0, 52($s0) */;
                        c.A0 = memory.ReadU16(c.S0 + 0x30) /* lhu $a0, 48($s0) */;
                        c.V0 = c.V0 | c.V1;
                        c.V1 = 0x8000000u;
                        c.V0 = c.V0 ^ c.V1;
                        if (c.A0 != 0) {
                            memory.WriteU32(c.S0 + 0x34, (uint)c.V0) /* sw $v0, 52($s0) */;
                        }
                        else {
                            memory.WriteU32(c.S0 + 0x34, (uint)c.V0) /* sw $v0, 52($s0) */;
                            c.V0 = 0x60u;
                            memory.WriteU16(c.S0 + 0x30, (ushort)(c.V0)) /* sh $v0, 48($s0) */;
                        }
                        // Calls the function whose address is stored at 0x8003C7B8 with A0 = 4 and
                        // A1 = 3, then sign-extends its result from 16 bits.
                        c.A0 = 4;
                        c.V0 = 0x80040000u;
                        c.V0 = memory.ReadU32(c.V0 - 0x3848) /* lw $v0, -14408($v0) */;
                        c.A1 = 3;
                        c.RA = 0x801A98D4;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFFu;
                        // A result of -1 writes step 0 and leaves the case, so the same setup runs
                        // again on the next call.
                        if (c.A0 == c.V0) {
                            c.V0 = (c.A0 << 1) & 0xFFFFFFFF;
                            memory.WriteU16(c.S0 + 0x2C, (ushort)0);
                            break;
                        }
                        // The shift-add sequence multiplies the index by 52, since ((i*2 + i)*4 +
                        // i)*4 = 52i, giving a record at 0x80086FEC + 52i. Example: i = 2 gives
                        // 0x80087054. The index is saved at +0x64 so later cases can recompute the
                        // address.
                        c.V0 = (c.A0 << 1) & 0xFFFFFFFF;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = (c.V0 << 2) & 0xFFFFFFFF;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = (c.V0 << 2) & 0xFFFFFFFF;
                        c.V1 = 0x80080000u;
                        c.V1 = c.V1 + 0x6FEC;
                        c.A1 = c.V0 + c.V1;
                        c.V0 = memory.ReadU32(c.S0 + 0x34) /* lw $v0, 52($s0) */;
                        // Bit 23 is set in the flags before the walk over the records.
                        c.V1 = 0x800000u;
                        memory.WriteU32(c.S0 + 0x64, (uint)c.A0) /* sw $a0, 100($s0) */;
                        c.V0 = c.V0 | c.V1;
                        // Starting from the record address itself, each node in the chain linked
                        // by the word at offset 0 gets halfword +0x32 = 8; the walk stops at a
                        // zero link.
                        if (c.A1 == 0) {
                            memory.WriteU32(c.S0 + 0x34, (uint)c.V0) /* sw $v0, 52($s0) */;
                        }
                        else {
                            memory.WriteU32(c.S0 + 0x34, (uint)c.V0) /* sw $v0, 52($s0) */;
                            c.V0 = 0x8u;
                            do {
                                // Interrupts are polled once per iteration, as in every loop in
                                // this file.
                                Interrupts.Poll(c, m);
                                memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0)) /* sh $v0, 50($a1) */;
                                c.A1 = memory.ReadU32(c.A1 + 0x0);
                            } while (c.A1 != 0);
                        }
                        // +0x7C points into a byte string. Its first two bytes become the width at
                        // +0x80 and the height at +0x82, and the pointer then moves past them so
                        // step 2 reads the text that follows.
                        c.A0 = memory.ReadU32(c.S0 + 0x7C) /* lw $a0, 124($s0) */;
                        c.V0 = memory.ReadU8(c.A0 + 0x0);
                        memory.WriteU16(c.S0 + 0x80, (ushort)(c.V0)) /* sh $v0, 128($s0) */;
                        c.V0 = memory.ReadU32(c.S0 + 0x7C) /* lw $v0, 124($s0) */;
                        c.V1 = memory.ReadU8(c.A0 + 0x1);
                        c.V0 = c.V0 + 0x2;
                        memory.WriteU32(c.S0 + 0x7C, (uint)c.V0) /* sw $v0, 124($s0) */;
                        memory.WriteU16(c.S0 + 0x82, (ushort)(c.V1)) /* sh $v1, 130($s0) */;
                        break;
                    case 0x801A9968u:
                        // Builds four halfwords at SP+0x20 with the values 0, 0x180, 0x40 and the
                        // height from +0x82, in x, y, w, h order, and passes them to ClearImage
                        // with three zero arguments.
                        c.A0 = c.SP + 0x20;
                        c.A1 = 0;
                        c.A2 = 0;
                        c.V0 = 0x180u;
                        memory.WriteU16(c.SP + 0x22, (ushort)(c.V0)) /* sh $v0, 34($sp) */;
                        c.V0 = 0x40u;
                        memory.WriteU16(c.SP + 0x20, (ushort)0);
                        memory.WriteU16(c.SP + 0x24, (ushort)(c.V0)) /* sh $v0, 36($sp) */;
                        c.V0 = memory.ReadU16(c.S0 + 0x82);
                        c.A3 = 0;
                        memory.WriteU16(c.SP + 0x26, (ushort)(c.V0));
                        c.RA = 0x801A9998;
                        SoTN_main.ClearImage(c, m);
                        // Recomputes the record address 0x80086FEC + 52i from the index at +0x64
                        // and walks its chain, with A2 counting nodes from 0.
                        c.V1 = memory.ReadU32(c.S0 + 0x64) /* lw $v1, 100($s0) */;
                        c.V0 = (c.V1 << 1) & 0xFFFFFFFF;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (c.V0 << 2) & 0xFFFFFFFF;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (c.V0 << 2) & 0xFFFFFFFF;
                        c.V1 = 0x80080000u;
                        c.V1 = c.V1 + 0x6FEC;
                        c.A1 = c.V0 + c.V1;
                        if (c.A1 == 0) {
                            c.A2 = 0;
                        }
                        else {
                            c.A2 = 0;
                            c.A0 = 0x80u;
                            while (true) {
                                Interrupts.Poll(c, m);
                                if (c.A2 != 0) {
                                    // Nodes after the first get byte +0x7 = 3, X - w/2 - 4 at +0x8
                                    // and +0x20, and X + w/2 + 4 at +0x14 and +0x2C, where X is
                                    // +0x2 and w is +0x80. The twelve bytes at +0x4..0x6,
                                    // +0x10..0x12, +0x1C..0x1E and +0x28..0x2A are zeroed first.
                                    // Example: X = 0x80 and w = 0x40 give 0x5C and 0xA4.
                                    c.V0 = 0x3u;
                                    memory.WriteU8(c.A1 + 0x7, (byte)(c.V0)) /* sb $v0, 7($a1) */;
                                    c.V1 = memory.ReadU16(c.S0 + 0x80) /* lhu $v1, 128($s0) */;
                                    c.V0 = memory.ReadU16(c.S0 + 0x2);
                                    c.V1 = c.V1 >> 1;
                                    c.V0 = c.V0 - c.V1;
                                    c.V0 = c.V0 - 0x4;
                                    memory.WriteU16(c.A1 + 0x20, (ushort)(c.V0)) /* sh $v0, 32($a1) */;
                                    memory.WriteU16(c.A1 + 0x8, (ushort)(c.V0)) /* sh $v0, 8($a1) */;
                                    c.V1 = memory.ReadU16(c.S0 + 0x80);
                                    c.V0 = memory.ReadU16(c.S0 + 0x2);
                                    memory.WriteU8(c.A1 + 0x28, (byte)(0)) /* sb $zero, 40($a1) */;
                                    memory.WriteU8(c.A1 + 0x1C, (byte)(0)) /* sb $zero, 28($a1) */;
                                    memory.WriteU8(c.A1 + 0x10, (byte)(0)) /* sb $zero, 16($a1) */;
                                    memory.WriteU8(c.A1 + 0x4, (byte)(0)) /* sb $zero, 4($a1) */;
                                    memory.WriteU8(c.A1 + 0x29, (byte)(0)) /* sb $zero, 41($a1) */;
                                    memory.WriteU8(c.A1 + 0x1D, (byte)(0)) /* sb $zero, 29($a1) */;
                                    memory.WriteU8(c.A1 + 0x11, (byte)(0)) /* sb $zero, 17($a1) */;
                                    memory.WriteU8(c.A1 + 0x5, (byte)(0)) /* sb $zero, 5($a1) */;
                                    memory.WriteU8(c.A1 + 0x2A, (byte)(0)) /* sb $zero, 42($a1) */;
                                    memory.WriteU8(c.A1 + 0x1E, (byte)(0)) /* sb $zero, 30($a1) */;
                                    memory.WriteU8(c.A1 + 0x12, (byte)(0)) /* sb $zero, 18($a1) */;
                                    memory.WriteU8(c.A1 + 0x6, (byte)(0)) /* sb $zero, 6($a1) */;
                                    c.V1 = (uint)c.V1 >> 1;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 + 0x4;
                                    memory.WriteU16(c.A1 + 0x2C, (ushort)(c.V0)) /* sh $v0, 44($a1) */;
                                    memory.WriteU16(c.A1 + 0x14, (ushort)(c.V0)) /* sh $v0, 20($a1) */;
                                    c.V0 = 0x1u;
                                    // Node 1 uses Y - h/2 - 4 and gets 0x80 at offset 6 of each
                                    // byte group; later nodes use Y + h/2 + 4 and get 0x80 at
                                    // offset 5. Here Y is +0x6 and h is +0x82.
                                    if (c.A2 == c.V0) {
                                        c.V1 = memory.ReadU16(c.S0 + 0x82);
                                        c.V0 = memory.ReadU16(c.S0 + 0x6);
                                        memory.WriteU8(c.A1 + 0x2A, (byte)(c.A0)) /* sb $a0, 42($a1) */;
                                        memory.WriteU8(c.A1 + 0x1E, (byte)(c.A0)) /* sb $a0, 30($a1) */;
                                        memory.WriteU8(c.A1 + 0x12, (byte)(c.A0)) /* sb $a0, 18($a1) */;
                                        memory.WriteU8(c.A1 + 0x6, (byte)(c.A0)) /* sb $a0, 6($a1) */;
                                        c.V1 = (uint)c.V1 >> 1;
                                        c.V0 = c.V0 - c.V1;
                                        c.V0 = c.V0 - 0x4;
                                    }
                                    else {
                                        c.V1 = memory.ReadU16(c.S0 + 0x82);
                                        c.V0 = memory.ReadU16(c.S0 + 0x6);
                                        memory.WriteU8(c.A1 + 0x29, (byte)(c.A0)) /* sb $a0, 41($a1) */;
                                        memory.WriteU8(c.A1 + 0x1D, (byte)(c.A0)) /* sb $a0, 29($a1) */;
                                        memory.WriteU8(c.A1 + 0x11, (byte)(c.A0)) /* sb $a0, 17($a1) */;
                                        memory.WriteU8(c.A1 + 0x5, (byte)(c.A0)) /* sb $a0, 5($a1) */;
                                        c.V1 = (uint)c.V1 >> 1;
                                        c.V0 = c.V0 + c.V1;
                                        c.V0 = c.V0 + 0x4;
                                    }
                                    // The chosen value goes into all four halfwords +0xA, +0x16,
                                    // +0x22 and +0x2E.
                                    memory.WriteU16(c.A1 + 0x2E, (ushort)(c.V0)) /* sh $v0, 46($a1) */;
                                    memory.WriteU16(c.A1 + 0x22, (ushort)(c.V0)) /* sh $v0, 34($a1) */;
                                    memory.WriteU16(c.A1 + 0x16, (ushort)(c.V0)) /* sh $v0, 22($a1) */;
                                    memory.WriteU16(c.A1 + 0xA, (ushort)(c.V0)) /* sh $v0, 10($a1) */;
                                    c.V0 = 0x1FCu;
                                    memory.WriteU16(c.A1 + 0x26, (ushort)(c.V0)) /* sh $v0, 38($a1) */;
                                    c.V0 = 0x11u;
                                    memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0)) /* sh $v0, 50($a1) */;
                                }
                                else {
                                    c.V0 = 0x3u;
                                    c.V0 = 0x6u;
                                    // The first node gets byte +0x7 = 6 and corner (X - w/2, Y -
                                    // h/2). Only the low bytes of +0x80 and +0x82 are copied into
                                    // +0x18 and +0x19. Fixed values 0x10, 0x1A1, 0x1FD and 8 go
                                    // into +0x1A, +0xE, +0x26 and +0x32.
                                    memory.WriteU8(c.A1 + 0x7, (byte)(c.V0)) /* sb $v0, 7($a1) */;
                                    c.V0 = 0x10u;
                                    memory.WriteU16(c.A1 + 0x1A, (ushort)(c.V0)) /* sh $v0, 26($a1) */;
                                    c.V0 = memory.ReadU16(c.S0 + 0x80);
                                    c.V1 = memory.ReadU16(c.S0 + 0x2);
                                    c.V0 = c.V0 >> 1;
                                    c.V1 = c.V1 - c.V0;
                                    memory.WriteU16(c.A1 + 0x8, (ushort)(c.V1)) /* sh $v1, 8($a1) */;
                                    c.V0 = memory.ReadU16(c.S0 + 0x82);
                                    c.V1 = memory.ReadU16(c.S0 + 0x6);
                                    memory.WriteU8(c.A1 + 0xC, (byte)(0)) /* sb $zero, 12($a1) */;
                                    memory.WriteU8(c.A1 + 0xD, (byte)(c.A0)) /* sb $a0, 13($a1) */;
                                    c.V0 = c.V0 >> 1;
                                    c.V1 = c.V1 - c.V0;
                                    memory.WriteU16(c.A1 + 0xA, (ushort)(c.V1)) /* sh $v1, 10($a1) */;
                                    c.V0 = memory.ReadU8(c.S0 + 0x80);
                                    memory.WriteU8(c.A1 + 0x18, (byte)(c.V0)) /* sb $v0, 24($a1) */;
                                    c.V1 = memory.ReadU8(c.S0 + 0x82);
                                    c.V0 = 0x1A1u;
                                    memory.WriteU16(c.A1 + 0xE, (ushort)(c.V0)) /* sh $v0, 14($a1) */;
                                    c.V0 = 0x1FDu;
                                    memory.WriteU16(c.A1 + 0x26, (ushort)(c.V0)) /* sh $v0, 38($a1) */;
                                    c.V0 = 0x8u;
                                    memory.WriteU16(c.A1 + 0x32, (ushort)(c.V0)) /* sh $v0, 50($a1) */;
                                    memory.WriteU8(c.A1 + 0x19, (byte)(c.V1)) /* sb $v1, 25($a1) */;
                                }
                                c.A1 = memory.ReadU32(c.A1 + 0x0);
                                if (c.A1 == 0) break;
                                c.A2 = c.A2 + 0x1;
                            }
                            c.A2 = c.A2 + 0x1;
                        }
                        // The step advances to 2 once the walk is finished.
                        c.V0 = memory.ReadU16(c.S0 + 0x2C);
                        c.V0 = c.V0 + 0x1;
                        memory.WriteU16(c.S0 + 0x2C, (ushort)(c.V0)) /* sh $v0, 44($s0) */;
                        break;
                    case 0x801A9B44u:
                        // Clears (w/2)*h bytes of the buffer at 0x8007EFE4, using a signed 32-bit
                        // product; a product of zero or less clears nothing. Example: w = 0x40 and
                        // h = 0x10 clear 0x20*0x10 = 512 bytes.
                        c.V0 = memory.ReadU16(c.S0 + 0x80) /* lhu $v0, 128($s0) */;
                        c.V1 = memory.ReadU16(c.S0 + 0x82) /* lhu $v1, 130($s0) */;
                        c.V0 = (uint)c.V0 >> 1;
                        {
                            long result = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)result;
                            c.HI = (uint)(result >> 32);
                        }
                        c.S2 = 0x80080000u;
                        c.S2 = c.S2 - 0x101C;
                        c.S1 = c.S2;
                        // A0 is the text pointer that step 0 left just past the two size bytes,
                        // and the halfword at SP+0x28 is the cursor handed to RLIB_BlitChar by
                        // address.
                        c.A0 = memory.ReadU32(c.S0 + 0x7C) /* lw $a0, 124($s0) */;
                        c.A2 = 0;
                        c.V0 = c.LO;
                        if ((int)c.V0 <= 0) {
                            memory.WriteU16(c.SP + 0x28, (ushort)0) /* sh $zero, 40($sp) */;
                        }
                        else {
                            memory.WriteU16(c.SP + 0x28, (ushort)0) /* sh $zero, 40($sp) */;
                            while (true) {
                                Interrupts.Poll(c, m);
                                memory.WriteU8(c.S1 + 0x0, (byte)0) /* sb $zero, 0($s1) */;
                                c.V0 = memory.ReadU16(c.S0 + 0x80) /* lhu $v0, 128($s0) */;
                                c.V1 = memory.ReadU16(c.S0 + 0x82) /* lhu $v1, 130($s0) */;
                                c.V0 = (uint)c.V0 >> 1;
                                {
                                    long result = (long)(int)c.V0 * (long)(int)c.V1;
                                    c.LO = (uint)result;
                                    c.HI = (uint)(result >> 32);
                                }
                                c.A2 = c.A2 + 0x1;
                                c.V0 = c.LO;
                                c.V0 = (uint)(((int)c.A2) < ((int)c.V0) ? 1 : 0);
                                if (c.V0 == 0) break;
                                c.S1 = c.S1 + 0x1;
                            }
                            c.S1 = c.S1 + 0x1;
                            c.S1 = c.S2;
                        }
                        // In the text loop, byte 0 ends the text and byte 1 starts a new line: the
                        // cursor is reset and the output moves to S2 + w*8, which is 512 bytes (16
                        // rows of w/2) for w = 0x40. This offset is always measured from S2. Any
                        // other byte goes to RLIB_BlitChar with A1 = &cursor, A2 = row start and
                        // A3 = w/2, and its V0 becomes the next text pointer.
                        c.S3 = 0x1u;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = memory.ReadU8(c.A0);
                            if (c.V0 == 0) {
                                c.A1 = 0;
                                break;
                            }
                            c.A1 = 0;
                            if (c.V0 != c.S3) {
                                c.A1 = c.SP + 0x28;
                                c.A3 = memory.ReadU16(c.S0 + 0x80);
                                c.A2 = c.S1;
                                c.A3 = c.A3 >> 1;
                                c.RA = 0x801A9BE4;
                                RLIB_BlitChar(c, m);
                                c.A0 = c.V0;
                            }
                            else {
                                c.A1 = c.SP + 0x28;
                                c.V0 = memory.ReadU16(c.S0 + 0x80);
                                c.A0 = c.A0 + 0x1;
                                memory.WriteU16(c.SP + 0x28, (ushort)0) /* sh $zero, 40($sp) */;
                                c.V0 = (c.V0 << 3) & 0xFFFFFFFF;
                                c.S1 = c.S2 + c.V0;
                            }
                        }
                        // Passes the buffer at S2 to LoadTPage with A1, A2 and A3 set to zero and
                        // stack arguments 0x180, w and h at SP+0x10, +0x14 and +0x18. The 0 and
                        // 0x180 match the area that ClearImage blanked in step 1.
                        c.A0 = c.S2;
                        c.V0 = 0x180u;
                        memory.WriteU32(c.SP + 0x10, (uint)(c.V0)) /* sw $v0, 16($sp) */;
                        c.V0 = memory.ReadU16(c.S0 + 0x80);
                        c.A2 = 0;
                        memory.WriteU32(c.SP + 0x14, (uint)(c.V0)) /* sw $v0, 20($sp) */;
                        c.V0 = memory.ReadU16(c.S0 + 0x82);
                        c.A3 = 0;
                        memory.WriteU32(c.SP + 0x18, (uint)(c.V0)) /* sw $v0, 24($sp) */;
                        c.RA = 0x801A9C14;
                        SoTN_main.LoadTPage(c, m);
                        // Resets the counter at +0x86, which steps 3 and 4 use, and advances to
                        // step 3.
                        c.V0 = memory.ReadU16(c.S0 + 0x2C);
                        memory.WriteU16(c.S0 + 0x86, (ushort)0) /* sh $zero, 134($s0) */;
                        c.V0 = c.V0 + 0x1;
                        memory.WriteU16(c.S0 + 0x2C, (ushort)(c.V0)) /* sh $v0, 44($s0) */;
                        break;
                    case 0x801A9C1Cu:
                        // Each call increments +0x86 and moves the chain whose head is the word
                        // stored at 0x80086FEC + 52i.
                        c.V0 = memory.ReadU16(c.S0 + 0x86) /* lhu $v0, 134($s0) */;
                        c.V1 = memory.ReadU32(c.S0 + 0x64) /* lw $v1, 100($s0) */;
                        c.V0 = c.V0 + 0x1;
                        memory.WriteU16(c.S0 + 0x86, (ushort)(c.V0)) /* sh $v0, 134($s0) */;
                        c.V0 = (c.V1 << 1) & 0xFFFFFFFF;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (c.V0 << 2) & 0xFFFFFFFF;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (c.V0 << 2) & 0xFFFFFFFF;
                        c.At = 0x80080000u;
                        c.At = c.At + c.V0;
                        c.A1 = memory.ReadU32(c.At + 0x6FEC);
                        if (c.A1 == 0) {
                            c.A2 = 0;
                        }
                        else {
                            c.A2 = 0;
                            while (true) {
                                Interrupts.Poll(c, m);
                                if (c.A2 == 0) {
                                    c.V0 = memory.ReadU16(c.S0 + 0x82);
                                    c.V1 = memory.ReadU16(c.S0 + 0x86);
                                    // delta = ((h + 8) * counter) / 8. Adding 7 before the
                                    // arithmetic shift makes negative products round toward zero,
                                    // as a division would. Example: h = 0x10 and counter = 3 give
                                    // 0x18*3/8 = 9.
                                    c.V0 = c.V0 + 0x8;
                                    {
                                        long result = (long)(int)c.V0 * (long)(int)c.V1;
                                        c.LO = (uint)result;
                                        c.HI = (uint)(result >> 32);
                                    }
                                    c.V0 = c.LO;
                                    if ((int)c.V0 < 0) {
                                        c.V0 = c.V0 + 0x7;
                                    }
                                    c.V0 = (uint)(((int)c.V0) >> 3);
                                    // For the first node, +0x22 and +0x2E become +0xA + delta, and
                                    // the byte at +0x12 drops by 0x10 into +0x12 and +0x6; the
                                    // byte cast wraps modulo 256.
                                    c.V1 = memory.ReadU16(c.A1 + 0xA);
                                    c.A0 = memory.ReadU8(c.A1 + 0x12) /* lbu $a0, 18($a1) */;
                                    c.V1 = c.V1 + c.V0;
                                    c.A0 = c.A0 - 0x10;
                                    memory.WriteU16(c.A1 + 0x2E, (ushort)(c.V1)) /* sh $v1, 46($a1) */;
                                    memory.WriteU16(c.A1 + 0x22, (ushort)(c.V1)) /* sh $v1, 34($a1) */;
                                    memory.WriteU8(c.A1 + 0x12, (byte)(c.A0)) /* sb $a0, 18($a1) */;
                                    memory.WriteU8(c.A1 + 0x6, (byte)(c.A0)) /* sb $a0, 6($a1) */;
                                }
                                else {
                                    c.V0 = memory.ReadU16(c.S0 + 0x82);
                                    c.V1 = memory.ReadU16(c.S0 + 0x86);
                                    c.V0 = c.V0 + 0x8;
                                    {
                                        long result = (long)(int)c.V0 * (long)(int)c.V1;
                                        c.LO = (uint)result;
                                        c.HI = (uint)(result >> 32);
                                    }
                                    c.V0 = c.LO;
                                    if ((int)c.V0 < 0) {
                                        c.V0 = c.V0 + 0x7;
                                    }
                                    c.V0 = (uint)(((int)c.V0) >> 3);
                                    // For other nodes, +0xA and +0x16 become +0x22 - delta, and
                                    // the byte at +0x29 drops by 0x10 into +0x29 and +0x1D.
                                    c.V1 = memory.ReadU16(c.A1 + 0x22);
                                    c.A0 = memory.ReadU8(c.A1 + 0x29) /* lbu $a0, 41($a1) */;
                                    c.V1 = c.V1 - c.V0;
                                    c.A0 = c.A0 - 0x10;
                                    memory.WriteU16(c.A1 + 0x16, (ushort)(c.V1)) /* sh $v1, 22($a1) */;
                                    memory.WriteU16(c.A1 + 0xA, (ushort)(c.V1)) /* sh $v1, 10($a1) */;
                                    memory.WriteU8(c.A1 + 0x29, (byte)(c.A0)) /* sb $a0, 41($a1) */;
                                    memory.WriteU8(c.A1 + 0x1D, (byte)(c.A0)) /* sb $a0, 29($a1) */;
                                }
                                c.A1 = memory.ReadU32(c.A1 + 0x0);
                                if (c.A1 == 0) break;
                                c.A2 = c.A2 + 0x1;
                            }
                            c.A2 = c.A2 + 0x1;
                        }
                        // After eight calls the counter resets to 0 and the step advances to 4.
                        c.V1 = memory.ReadU16(c.S0 + 0x86);
                        c.V0 = 0x8u;
                        if (c.V1 == c.V0) {
                            c.V0 = memory.ReadU16(c.S0 + 0x2C);
                            memory.WriteU16(c.S0 + 0x86, (ushort)0) /* sh $zero, 134($s0) */;
                            c.V0 = c.V0 + 0x1;
                            memory.WriteU16(c.S0 + 0x2C, (ushort)(c.V0)) /* sh $v0, 44($s0) */;
                        }
                        break;
                    case 0x801A9D20u:
                        // Clears halfword +0x32 of the record at 0x80086FEC + 52i (0x701E - 0x6FEC
                        // = 0x32) on every call of this step.
                        c.V1 = memory.ReadU32(c.S0 + 0x64) /* lw $v1, 100($s0) */;
                        c.V0 = (c.V1 << 1) & 0xFFFFFFFF;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (c.V0 << 2) & 0xFFFFFFFF;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (c.V0 << 2) & 0xFFFFFFFF;
                        c.At = 0x80080000u;
                        c.At = c.At + c.V0;
                        memory.WriteU16(c.At + 0x701E, (ushort)0);
                        c.V0 = memory.ReadU16(c.S0 + 0x86);
                        c.V0 = c.V0 + 0x1;
                        memory.WriteU16(c.S0 + 0x86, (ushort)(c.V0)) /* sh $v0, 134($s0) */;
                        c.V1 = memory.ReadU16(c.S0 + 0x86);
                        c.V0 = memory.ReadU16(c.S0 + 0x30);
                        // Unsigned compare: the entity is destroyed once the count exceeds +0x30.
                        // With the 0x60 default from step 0, that happens on the call where the
                        // count reaches 0x61.
                        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.A0 = c.S0;
                            c.RA = 0x801A9D78;
                            DestroyEntity_rlib(c, m);
                        }
                        break;
                    default:
                        // Any other address from the table is handed to Dispatcher.Call, and the
                        // routine returns straight away.
                        Dispatcher.Call(c, m, c.V0); // fallback for dynamic jumps
                        return;
                }
            }
            c.RA = memory.ReadU32(c.SP + 0x48) /* lw $ra, 72($sp) */;
            c.S3 = memory.ReadU32(c.SP + 0x44) /* lw $s3, 68($sp) */;
            c.S2 = memory.ReadU32(c.SP + 0x40) /* lw $s2, 64($sp) */;
            c.S1 = memory.ReadU32(c.SP + 0x3C) /* lw $s1, 60($sp) */;
            c.S0 = memory.ReadU32(c.SP + 0x38) /* lw $s0, 56($sp) */;
            c.SP = c.SP + 0x50;
        }

        /// <summary>
        /// Walks a list of (dx, dy) halfword pairs that ends at a first halfword of 0x00FF and
        /// tests each offset point. It returns in V0 a bitmask with one bit per pair, with the
        /// earliest pair in the highest bit. The low byte of A1 chooses whether dx is subtracted
        /// from or added to the reference X.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_CheckColliderOffsets(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 0x58; /*entry*/
            memory.WriteU32(c.SP + 0x48, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 0x4C, c.S1);
            // S1 collects the result bits, and S2 keeps the A1 flag across the calls.
            c.S1 = 0;
            memory.WriteU32(c.SP + 0x50, c.S2);
            c.S2 = c.A1;
            c.V0 = 0xFFu;
            memory.WriteU32(c.SP + 0x54, c.RA);
            while (true) {
                // The first halfword is sign-extended and compared with 0xFF, so only exactly
                // 0x00FF ends the walk; 0xFFFF reads as -1 and does not.
                c.V1 = (uint)(short)memory.ReadU16(c.S0);
                c.A0 = memory.ReadU16(c.S0);
                if (c.V1 == c.V0) break;
                c.V0 = (uint)(c.S2 & 0xFF);
                Interrupts.Poll(c, m);
                // With a zero flag byte, X = ref.x - dx; otherwise X = ref.x + dx. ref is the
                // structure whose address is stored at 0x8006C3B8, and ref.x is its halfword at
                // +2. The mask shifts left first to make room for the new bit.
                if (c.V0 == 0) {
                    c.S1 = c.S1 << 1;
                    c.V0 = 0x80070000u;
                    c.V0 = memory.ReadU32(c.V0 - 0x3C48) /* lw $v0, -15432($v0) */;
                    c.V1 = memory.ReadU16(c.S0 + 0x0);
                    c.V0 = memory.ReadU16(c.V0 + 0x2);
                    c.S0 = c.S0 + 0x2;
                    c.V0 = c.V0 - c.V1;
                }
                else {
                    c.S1 = c.S1 << 1;
                    c.V0 = 0x80070000u;
                    c.V0 = memory.ReadU32(c.V0 - 0x3C48) /* lw $v0, -15432($v0) */;
                    c.V0 = memory.ReadU16(c.V0 + 0x2);
                    c.S0 = c.S0 + 0x2;
                    c.V0 = c.V0 + c.A0;
                }
                // Both coordinates are truncated to 16 bits and sign-extended: X here, and Y is
                // halfword +6 of the same structure plus dy.
                c.A0 = c.V0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 - 0x3C48) /* lw $v0, -15432($v0) */;
                c.A2 = c.SP + 0x10;
                c.A1 = memory.ReadU16(c.V0 + 0x6);
                c.V0 = memory.ReadU16(c.S0 + 0x0);
                c.A3 = 0;
                c.A1 = c.A1 + c.V0;
                c.A1 = c.A1 << 16;
                // Calls the function whose address is stored at 0x8003C7BC with A0 = X, A1 = Y, A2
                // = SP+0x10 as an output block and A3 = 0. Bit 0 of the word it leaves at SP+0x10
                // becomes the mask's new low bit.
                c.V0 = 0x80040000u;
                c.V0 = memory.ReadU32(c.V0 - 0x3844);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801A9E3C;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = memory.ReadU32(c.SP + 0x10) /* lw $v0, 16($sp) */;
                c.V0 = c.V0 & 0x1;
                if (c.V0 == 0) {
                    c.S0 = c.S0 + 0x2;
                }
                else {
                    c.S0 = c.S0 + 0x2;
                    c.S1 = c.S1 | 0x1;
                }
                c.V0 = 0xFFu;
            }
            c.V0 = (uint)(c.S2 & 0xFF);
            // Only the low 8 bits are returned, so with more than eight pairs the earliest results
            // shift out. Example: hit, miss, hit gives 0b101 = 5.
            c.V0 = (uint)(c.S1 & 0xFF);
            c.RA = memory.ReadU32(c.SP + 0x54) /* lw $ra, 84($sp) */;
            c.S2 = memory.ReadU32(c.SP + 0x50) /* lw $s2, 80($sp) */;
            c.S1 = memory.ReadU32(c.SP + 0x4C) /* lw $s1, 76($sp) */;
            c.S0 = memory.ReadU32(c.SP + 0x48) /* lw $s0, 72($sp) */;
            c.SP = c.SP + 0x58;
        }

        /// <summary>
        /// Ties this entity to the one whose address is at +0x80. Step 0 initialises from
        /// descriptor 0x80180610, records that entity's halfword +0x26 in +0x8C, then does the step
        /// 1 work in the same call. Step 1 copies +0x2 and +0x6 from the other entity, spawns a
        /// child every sixth call, and destroys itself once the other entity's +0x26 no longer
        /// matches. Other steps do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_EntityUnkId13(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 0x20; /*entry*/
            memory.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 0x18, c.RA);
            memory.WriteU32(c.SP + 0x14, c.S1);
            c.V1 = memory.ReadU16(c.S0 + 0x2C) /* lhu $v1, 44($s0) */;
            bool update = true;
            if (c.V1 == 0) {
                c.V0 = 0x1u;
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x610;
                c.RA = 0x801A9ECC;
                RLIB_InitializeEntity(c, m);
                c.V0 = memory.ReadU32(c.S0 + 0x80) /* lw $v0, 128($s0) */;
                c.V0 = memory.ReadU16(c.V0 + 0x26);
                memory.WriteU16(c.S0 + 0x8C, (ushort)(c.V0)) /* sh $v0, 140($s0) */;
            }
            else {
                c.V0 = 0x1u;
                // update is true only after step 0 initialisation or when the step is exactly 1.
                update = c.V1 == c.V0;
            }
            if (update) {
                // The byte counter at +0x7C counts 0 to 5. At 5 the incremented value is stored,
                // then overwritten with 0 after the spawn attempt, so a spawn is tried on every
                // sixth update.
                c.V0 = memory.ReadU8(c.S0 + 0x7C);
                c.V1 = c.V0 + 0x1;
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                if (c.V0 != 0) {
                    memory.WriteU8(c.S0 + 0x7C, (byte)(c.V1));
                }
                else {
                    memory.WriteU8(c.S0 + 0x7C, (byte)(c.V1));
                    // RLIB_AllocEntity gets A0 = 0x8007D858 and A1 = A0 + 0x1780 = 0x8007EFD8. A
                    // zero result skips the child setup, but the counter still resets.
                    c.A0 = 0x80080000u;
                    c.A0 = c.A0 - 0x27A8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801A9F08;
                    RLIB_AllocEntity(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0) {
                        c.A0 = 2;
                    }
                    else {
                        // With a child, this calls 0x801A524C with A0 = 2, A1 = this entity and A2
                        // = child. It then sets the child's +0x26 to 2 and its word +0x28 to
                        // 0x801A820C, and copies this entity's +0x30 into the child.
                        c.A0 = 2;
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 0x801A9F20;
                        Dispatcher.Call(c, m, 0x801A524C);
                        c.V0 = 0x2u;
                        memory.WriteU16(c.S1 + 0x26, (ushort)(c.V0)) /* sh $v0, 38($s1) */;
                        c.V0 = 0x801B0000u;
                        c.V0 = c.V0 - 0x7DF4;
                        memory.WriteU32(c.S1 + 0x28, (uint)c.V0) /* sw $v0, 40($s1) */;
                        c.V0 = memory.ReadU16(c.S0 + 0x30);
                        memory.WriteU16(c.S1 + 0x30, (ushort)(c.V0)) /* sh $v0, 48($s1) */;
                    }
                    memory.WriteU8(c.S0 + 0x7C, (byte)0) /* sb $zero, 124($s0) */;
                }
                // Halfwords +0x2 and +0x6 are copied from the entity at +0x80 on every update, so
                // this entity follows it.
                c.V0 = memory.ReadU32(c.S0 + 0x80) /* lw $v0, 128($s0) */;
                c.V1 = memory.ReadU32(c.S0 + 0x80) /* lw $v1, 128($s0) */;
                c.V0 = memory.ReadU16(c.V0 + 0x2);
                memory.WriteU16(c.S0 + 0x2, (ushort)(c.V0)) /* sh $v0, 2($s0) */;
                c.V0 = memory.ReadU16(c.V1 + 0x6);
                c.V1 = memory.ReadU32(c.S0 + 0x80) /* lw $v1, 128($s0) */;
                memory.WriteU16(c.S0 + 0x6, (ushort)(c.V0)) /* sh $v0, 6($s0) */;
                // When that entity's +0x26 differs from the value captured at step 0, this entity
                // is destroyed; registers are still restored normally afterwards.
                c.V1 = memory.ReadU16(c.V1 + 0x26);
                c.V0 = memory.ReadU16(c.S0 + 0x8C);
                if (c.V1 != c.V0) {
                    c.A0 = c.S0;
                    c.RA = 0x801A9F80;
                    DestroyEntity_rlib(c, m);
                }
            }
            c.RA = memory.ReadU32(c.SP + 0x18) /* lw $ra, 24($sp) */;
            c.S1 = memory.ReadU32(c.SP + 0x14) /* lw $s1, 20($sp) */;
            c.S0 = memory.ReadU32(c.SP + 0x10) /* lw $s0, 16($sp) */;
            c.SP = c.SP + 0x20;
        }
    }
}
