/*
 * Three entity routines and one probe routine work on a shared register context c and memory m,
 * taking the entity or list address in A0 and returning results in V0, with saved registers kept
 * in a stack frame carved below SP. The entity routines choose what to run from the halfword at
 * entity offset 44 (0x2C), a step value. EntityHeartDrop_bo6 picks one of two handler addresses
 * per entity id and records the id in a bit array. EntityMessageBox_bo6_Impl lays out coordinates
 * in a chain of 52-byte records, renders text into a buffer and counts calls until it destroys
 * itself. CheckColliderOffsets_bo6 returns a bitmask of probe hits, and EntityUnkId13_bo6 follows
 * a parent entity and spawns children on a fixed period.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// At step 0 it picks a handler address and stores it at +184, then on every call that does
        /// not destroy the entity it calls the address at +184 with the entity in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHeartDrop_bo6(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // 24-byte frame; only RA is saved, at SP+16, and it is restored at L_9B7C.
            c.SP -= 24;
            // The entity pointer is held in A2 because A0 is reused as scratch and as the call
            // argument.
            c.A2 = c.A0;
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = mem.ReadU16(c.A2 + 44);
            // Any nonzero step skips setup; V0 carries whether the step is below 5 into L_9A5C.
            if (c.V0 != 0) { c.V0 = ((c.V0 < 5u) ? 1u : 0u); goto L_9A5C; }
            c.V0 = ((c.V0 < 5u) ? 1u : 0u);
            // Step 0: the halfword at +48 is an id, also saved at +180 because +48 is overwritten
            // below and the later recording needs the original id.
            c.V0 = mem.ReadU16(c.A2 + 48);
            c.V1 = c.V0;
            c.A0 = c.V1 & 0xFFFF;
            c.V0 = c.A0 >> 3;
            mem.WriteU16(c.A2 + 180, (ushort)(c.V1));
            c.At = 0x80040000;
            c.At += c.V0;
            // Bit test in the byte array at 0x80040000-0x4114: byte id>>3, bit id&7; for example
            // id 10 tests bit 2 of byte 1.
            c.V0 = mem.ReadU8(c.At - 0x4114);
            c.V1 = c.V1 & 7;
            c.V0 = (uint)(((int)c.V0) >> ((int)(c.V1 & 31)));
            c.V0 = c.V0 & 1;
            // A set bit means this id was already recorded, so the entity is destroyed and the
            // handler call at L_9B20 is skipped.
            if (c.V0 == 0) { c.V0 = c.A0 << 1; goto L_9A4C; }
            c.V0 = c.A0 << 1;
            c.A0 = c.A2;
            c.RA = 0x801B0764;
            DestroyEntity_bo6(c, m);
            goto L_9B7C;
        L_9A4C:
            c.At = 0x80180000;
            c.At += c.V0;
            // A halfword table indexed by id*2 gives a value; below 0x80 selects the first handler
            // address, 0x80 and above selects the second and is reduced by 0x80.
            c.V1 = mem.ReadU16(c.At + 0x610);
            c.V0 = ((c.V1 < 0x80u) ? 1u : 0u);
            if (c.V0 == 0) { goto L_9A68; }
            c.V0 = 0x801B0000;
            c.V0 -= 0x1674;
            mem.WriteU32(c.A2 + 184, c.V0);
            goto L_9A74;
        L_9A68:
            c.V0 = 0x801B0000;
            c.V0 -= 0xC60;
            mem.WriteU32(c.A2 + 184, c.V0);
            c.V1 -= 0x80;
        L_9A74:
            c.V0 = 0x8000;
            // The value is written back to +48 with 0x8000 added; table value 0x85 picks the
            // second handler and stores 0x8005, while 0x12 stores 0x8012.
            c.V0 = c.V1 + c.V0;
            mem.WriteU16(c.A2 + 48, (ushort)(c.V0));
            goto L_9B20;
        L_9A5C:
            c.V1 = mem.ReadU16(c.A2 + 180);
            // Steps 5 and above only call the handler.
            if (c.V0 == 0) { goto L_9B20; }
            // Recording waits until the byte at +72 is nonzero.
            c.V0 = mem.ReadU8(c.A2 + 72);
            if (c.V0 == 0) { c.A1 = c.V1 >> 3; goto L_9B20; }
            c.A1 = c.V1 >> 3;
            c.A0 = c.V1 & 7;
            c.V0 = 1;
            c.At = 0x80040000;
            c.At += c.A1;
            c.V1 = mem.ReadU8(c.At - 0x4114);
            c.V0 = c.V0 << ((int)(c.A0 & 31));
            // Sets the same bit tested at step 0, so a later entity with this id is destroyed at
            // its step 0; moving the step to 5 makes this recording happen once.
            c.V1 = c.V1 | c.V0;
            c.V0 = 5;
            c.At = 0x80040000;
            c.At += c.A1;
            mem.WriteU8(c.At - 0x4114, (byte)(c.V1));
            mem.WriteU16(c.A2 + 44, (ushort)(c.V0));
        L_9B20:
            c.V0 = mem.ReadU32(c.A2 + 184);
            c.A0 = c.A2;
            c.RA = 0x801B0814;
            Dispatcher.Call(c, m, c.V0);
        L_9B7C:
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Runs EntityMessageBox_bo6_Impl unless PreHook.Run returns false for this function's key,
        /// in which case the body is skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_bo6(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Translation.ScriptFunctions_bo6.EntityMessageBox_bo6, c, m)) { return; }
            EntityMessageBox_bo6_Impl(c, m);
        }

        /// <summary>
        /// Staged routine for the entity at A0 (kept in S0): +0x2C step, +0x30 limit, +0x34 flags,
        /// +0x64 record index, +0x7C text pointer, +0x80/+0x82 width and height, +0x86 call
        /// counter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_bo6_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // 80-byte frame: RA and S0–S3 at SP+56..72; SP+16..24 carry stack arguments, SP+32..38
            // a rectangle and SP+40 a column value.
            c.SP -= 80;
            mem.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 72, c.RA);
            mem.WriteU32(c.SP + 68, c.S3);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            // Steps 5 and above do nothing.
            c.V1 = mem.ReadU16(c.S0 + 44); c.V0 = ((c.V1 < 5u) ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L_A400;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x80180000;
            c.At += c.V0;
            // The stage address comes from a word table indexed by step*4; the five listed
            // addresses jump to local stages and any other address is called through Dispatcher.
            c.V0 = mem.ReadU32(c.At + 0x64A8);
            switch (c.V0)
            {
                case 0x801B086Cu:
                    goto L_9BA8;
                case 0x801B0950u:
                    goto L_9D68;
                case 0x801B0B2Cu:
                    goto L_A0CF;
                case 0x801B0C04u:
                    goto L_A1F8;
                case 0x801B0D08u:
                    goto L_A1E9;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        L_9BA8:
            c.A0 = 0x80180000;
            c.A0 += 0x3A0;
            c.RA = 0x801B087C;
            // Setup stage: InitializeEntity_bo6 gets 0x801803A0 in A0; afterwards bit 0x10000 is
            // set and bit 0x8000000 toggled in the flags word at +0x34.
            InitializeEntity_bo6(c, m);
            c.V1 = 0x10000;
            c.V0 = mem.ReadU32(c.S0 + 0x34);
            c.A0 = mem.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 | c.V1;
            c.V1 = 0x8000000;
            c.V0 = c.V0 ^ c.V1;
            mem.WriteU32(c.S0 + 0x34, c.V0);
            // A zero limit at +0x30 defaults to 0x60, which the final stage compares against.
            if (c.A0 != 0) { goto L_9BE0; }
            c.V0 = 0x60;
            mem.WriteU16(c.S0 + 0x30, (ushort)(c.V0));
        L_9BE0:
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 3;
            c.RA = 0x801B08BC;
            // Calls the function whose address is stored at 0x80040000-0x3848 with A0=4 and A1=3,
            // and uses its result as a record index.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)(((int)c.V0) >> 16);
            c.V0 = 0xFFFFFFFF;
            // A result of -1 after 16-bit sign extension resets the step to 0, so setup runs again
            // on a later call.
            if (c.A0 != c.V0) { c.V0 = c.A0 << 1; goto L_9C20; }
            c.V0 = c.A0 << 1;
            mem.WriteU16(c.S0 + 0x2C, (ushort)(0));
            goto L_A400;
        L_9C20:
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 0x34);
            c.V1 = 0x800000;
            // The index is kept at +0x64 so later stages find the same record chain.
            mem.WriteU32(c.S0 + 0x64, c.A0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 0x34, c.V0);
            if (c.A1 == 0) { goto L_9C64; }
            c.V0 = 8;
        // Walks the chain from the indexed record: each record's first word links to the next and
        // a zero link ends it; every record gets 8 in its halfword at +0x32.
        L_9C50:
            Interrupts.Poll(c, m);
            mem.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
            c.A1 = mem.ReadU32(c.A1);
            if (c.A1 != 0) { goto L_9C50; }
        L_9C64:
            c.A0 = mem.ReadU32(c.S0 + 0x7C);
            c.V0 = mem.ReadU8(c.A0);
            mem.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0 + 0x7C);
            c.V1 = mem.ReadU8(c.A0 + 1);
            c.V0 = c.V0 + 2;
            mem.WriteU32(c.S0 + 0x7C, c.V0);
            mem.WriteU16(c.S0 + 0x82, (ushort)(c.V1));
            goto L_A400;
        L_9D68:
            c.A0 = c.SP + 32;
            c.A1 = 0;
            c.A2 = 0;
            c.V0 = 0x180;
            mem.WriteU16(c.SP + 34, (ushort)(c.V0));
            c.V0 = 0x40;
            mem.WriteU16(c.SP + 32, (ushort)(0));
            mem.WriteU16(c.SP + 36, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 0x82);
            c.A3 = 0;
            mem.WriteU16(c.SP + 38, (ushort)(c.V0));
            c.RA = 0x801B0980;
            SoTN_main.ClearImage(c, m);
            c.V1 = mem.ReadU32(c.S0 + 0x64);
            // Same index*52 record address as in setup, now from +0x64; A2 counts records and A0
            // holds 0x80.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.A1 = c.V0 + c.V1;
            c.A2 = 0;
            if (c.A1 == 0) { goto L_A304; }
            c.A0 = 0x80;
        L_9DF0:
            Interrupts.Poll(c, m);
            c.V0 = 0x03;
            // Record 0 gets one position and size; each later record gets four x/y pairs on an
            // edge of a box 4 units outside the entity's half-width and half-height.
            if (c.A2 != 0) { goto L_9E24; }
            c.V0 = 0x06;
            mem.WriteU8(c.A1 + 0x07, (byte)(c.V0));
            c.V0 = 0x10;
            mem.WriteU16(c.A1 + 0x1A, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 0x80);
            c.V1 = mem.ReadU16(c.S0 + 0x02);
            c.V0 = c.V0 >> 1;
            c.V1 = c.V1 - c.V0;
            // x = entity x (+0x02) minus half the width; x 128 with width 64 gives 96.
            mem.WriteU16(c.A1 + 0x08, (ushort)(c.V1));
            c.V0 = mem.ReadU16(c.S0 + 0x82);
            c.V1 = mem.ReadU16(c.S0 + 0x06);
            mem.WriteU8(c.A1 + 0x0C, (byte)(0));
            mem.WriteU8(c.A1 + 0x0D, (byte)(c.A0));
            c.V0 = c.V0 >> 1;
            c.V1 = c.V1 - c.V0;
            mem.WriteU16(c.A1 + 0x0A, (ushort)(c.V1));
            // Only the low bytes of width and height fit at +0x18 and +0x19.
            c.V0 = mem.ReadU8(c.S0 + 0x80);
            mem.WriteU8(c.A1 + 0x18, (byte)(c.V0));
            c.V1 = mem.ReadU8(c.S0 + 0x82);
            c.V0 = 0x1A1;
            mem.WriteU16(c.A1 + 0x0E, (ushort)(c.V0));
            c.V0 = 0x1FD;
            mem.WriteU16(c.A1 + 0x26, (ushort)(c.V0));
            c.V0 = 0x08;
            mem.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
            mem.WriteU8(c.A1 + 0x19, (byte)(c.V1));
            goto L_9EAC;
        L_9E24:
            mem.WriteU8(c.A1 + 0x07, (byte)(c.V0));
            c.V1 = mem.ReadU16(c.S0 + 0x80);
            c.V0 = mem.ReadU16(c.S0 + 0x02);
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 - c.V1;
            // Left edge is x - width/2 - 4 and right edge x + width/2 + 4; with x 128 and width 64
            // these are 92 and 164.
            c.V0 = c.V0 - 4;
            mem.WriteU16(c.A1 + 0x20, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 0x08, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.S0 + 0x80);
            c.V0 = mem.ReadU16(c.S0 + 0x02);
            // All twelve bytes in the groups at +0x04, +0x10, +0x1C and +0x28 are cleared before
            // three of them are set to 0x80 below.
            mem.WriteU8(c.A1 + 0x28, (byte)(0));
            mem.WriteU8(c.A1 + 0x1C, (byte)(0));
            mem.WriteU8(c.A1 + 0x10, (byte)(0));
            mem.WriteU8(c.A1 + 0x04, (byte)(0));
            mem.WriteU8(c.A1 + 0x29, (byte)(0));
            mem.WriteU8(c.A1 + 0x1D, (byte)(0));
            mem.WriteU8(c.A1 + 0x11, (byte)(0));
            mem.WriteU8(c.A1 + 0x05, (byte)(0));
            mem.WriteU8(c.A1 + 0x2A, (byte)(0));
            mem.WriteU8(c.A1 + 0x1E, (byte)(0));
            mem.WriteU8(c.A1 + 0x12, (byte)(0));
            mem.WriteU8(c.A1 + 0x06, (byte)(0));
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 4;
            mem.WriteU16(c.A1 + 0x2C, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 0x14, (ushort)(c.V0));
            c.V0 = 0x01;
            // Record 1 uses the top edge (y - height/2 - 4) and sets the third byte of each group;
            // records 2 and later use the bottom edge (y + height/2 + 4) and set the second byte.
            if (c.A2 != c.V0) { goto L_9E98; }
            c.V1 = mem.ReadU16(c.S0 + 0x82);
            c.V0 = mem.ReadU16(c.S0 + 0x06);
            mem.WriteU8(c.A1 + 0x2A, (byte)(c.A0));
            mem.WriteU8(c.A1 + 0x1E, (byte)(c.A0));
            mem.WriteU8(c.A1 + 0x12, (byte)(c.A0));
            mem.WriteU8(c.A1 + 0x06, (byte)(c.A0));
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - 4;
            goto L_9EA0;
        L_9E98:
            c.V1 = mem.ReadU16(c.S0 + 0x82);
            c.V0 = mem.ReadU16(c.S0 + 0x06);
            mem.WriteU8(c.A1 + 0x29, (byte)(c.A0));
            mem.WriteU8(c.A1 + 0x1D, (byte)(c.A0));
            mem.WriteU8(c.A1 + 0x11, (byte)(c.A0));
            mem.WriteU8(c.A1 + 0x05, (byte)(c.A0));
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 4;
        L_9EA0:
            mem.WriteU16(c.A1 + 0x2E, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 0x22, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 0x16, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 0x0A, (ushort)(c.V0));
            c.V0 = 0x1FC;
            mem.WriteU16(c.A1 + 0x26, (ushort)(c.V0));
            c.V0 = 0x11;
            mem.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
        L_9EAC:
            c.A1 = mem.ReadU32(c.A1);
            if (c.A1 == 0) { goto L_A2F0; }
            c.A2 = c.A2 + 1;
            goto L_9DF0;
        L_A2F0:
            c.A2 = c.A2 + 1;
        L_A304:
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 1;
            goto L_A414;
        L_A0CF:
            c.V0 = mem.ReadU16(c.S0 + 0x80);
            c.V1 = mem.ReadU16(c.S0 + 0x82);
            c.V0 = c.V0 >> 1;
            // Buffer size in bytes is width/2*height; width 64 and height 16 give 512.
            long area = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)area;
            c.HI = (uint)(area >> 32);
            c.S2 = 0x80080000;
            // The buffer starts at 0x80080000-0x101C; S2 keeps the start and S1 is the write
            // cursor.
            c.S2 = c.S2 - 0x101C;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 0x7C);
            c.A2 = 0;
            c.V0 = c.LO;
            mem.WriteU16(c.SP + 40, (ushort)(0));
            // A zero or negative size skips clearing.
            if ((int)c.V0 <= 0) { goto L_A164; }
        L_A120:
            Interrupts.Poll(c, m);
            // Writes size zero bytes, recomputing the size from +0x80 and +0x82 on each pass.
            mem.WriteU8(c.S1, (byte)(0));
            c.V0 = mem.ReadU16(c.S0 + 0x80);
            c.V1 = mem.ReadU16(c.S0 + 0x82);
            c.V0 = c.V0 >> 1;
            long clearSize = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)clearSize;
            c.HI = (uint)(clearSize >> 32);
            c.A2 = c.A2 + 1;
            c.V0 = c.LO;
            c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0) { goto L_A158; }
            c.S1 = c.S1 + 1;
            goto L_A120;
        L_A158:
            c.S1 = c.S1 + 1;
            // The cursor returns to the buffer start before text is drawn.
            c.S1 = c.S2;
        L_A164:
            c.S3 = 1;
        L_A16C:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0);
            c.A1 = 0;
            // A text byte of 0 ends drawing.
            if (c.V0 == 0) { goto L_A1D8; }
            c.A1 = c.SP + 40;
            // A byte of 1 resets the column at SP+40 and sets the cursor to start + width*8,
            // always measured from the start; width 64 gives 512 bytes, 16 rows of 32 bytes.
            if (c.V0 != c.S3) { goto L_A19C; }
            c.V0 = mem.ReadU16(c.S0 + 0x80);
            c.A0 = c.A0 + 1;
            mem.WriteU16(c.SP + 40, (ushort)(0));
            c.V0 = c.V0 << 3;
            c.S1 = c.S2 + c.V0;
            goto L_A16C;
        L_A19C:
            c.A3 = mem.ReadU16(c.S0 + 0x80);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 0x801B0BCC;
            // Other bytes go with the text pointer in A0, the column address in A1, the cursor in
            // A2 and the row stride width/2 in A3; BlitChar_bo6 returns the next text position in
            // V0.
            BlitChar_bo6(c, m);
            c.A0 = c.V0;
            goto L_A16C;
        L_A1D8:
            c.A0 = c.S2;
            c.V0 = 0x180;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x80);
            c.A2 = 0;
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x82);
            c.A3 = 0;
            mem.WriteU32(c.SP + 24, c.V0);
            c.RA = 0x801B0BFC;
            // Loads the buffer with A0 at its start, A1–A3 zero and stack arguments 0x180, width
            // and height, matching the y of the rectangle cleared earlier; the step then advances
            // and +0x86 is reset.
            SoTN_main.LoadTPage(c, m);
            goto L_A314;
        L_A1F8:
            c.V0 = mem.ReadU16(c.S0 + 0x86);
            c.V1 = mem.ReadU32(c.S0 + 0x64);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 0x86, (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At += c.V0;
            c.A1 = mem.ReadU32(c.At + 0x6FEC);
            c.A2 = 0;
            if (c.A1 == 0) { goto L_A230; }
        L_A23C:
            Interrupts.Poll(c, m);
            if (c.A2 != 0) { goto L_A258; }
            c.V0 = mem.ReadU16(c.S0 + 0x82);
            c.V1 = mem.ReadU16(c.S0 + 0x86);
            c.V0 = c.V0 + 8;
            long openDown = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)openDown;
            c.HI = (uint)(openDown >> 32);
            c.V0 = c.LO;
            // Division by 8 rounds toward zero, since a negative product gets 7 added before the
            // arithmetic shift; height 16 and count 3 give 24*3/8 = 9.
            if ((int)c.V0 >= 0) { goto L_9DC8; }
            c.V0 = c.V0 + 7;
        L_9DC8:
            c.V0 = (uint)(((int)c.V0) >> 3);
            // Record 0: y at +0x0A plus the offset goes to +0x22 and +0x2E, and the byte at +0x12
            // drops by 16 and is copied to +0x06.
            c.V1 = mem.ReadU16(c.A1 + 0x0A);
            c.A0 = mem.ReadU8(c.A1 + 0x12);
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 - 16;
            mem.WriteU16(c.A1 + 0x2E, (ushort)(c.V1));
            mem.WriteU16(c.A1 + 0x22, (ushort)(c.V1));
            mem.WriteU8(c.A1 + 0x12, (byte)(c.A0));
            mem.WriteU8(c.A1 + 0x06, (byte)(c.A0));
            goto L_A108;
        L_A258:
            c.V0 = mem.ReadU16(c.S0 + 0x82);
            c.V1 = mem.ReadU16(c.S0 + 0x86);
            c.V0 = c.V0 + 8;
            long openUp = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)openUp;
            c.HI = (uint)(openUp >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) { goto L_9E1C; }
            c.V0 = c.V0 + 7;
        L_9E1C:
            c.V0 = (uint)(((int)c.V0) >> 3);
            // Other records: y at +0x22 minus the offset goes to +0x0A and +0x16, and the byte at
            // +0x29 drops by 16 and is copied to +0x1D.
            c.V1 = mem.ReadU16(c.A1 + 0x22);
            c.A0 = mem.ReadU8(c.A1 + 0x29);
            c.V1 = c.V1 - c.V0;
            c.A0 = c.A0 - 16;
            mem.WriteU16(c.A1 + 0x16, (ushort)(c.V1));
            mem.WriteU16(c.A1 + 0x0A, (ushort)(c.V1));
            mem.WriteU8(c.A1 + 0x29, (byte)(c.A0));
            mem.WriteU8(c.A1 + 0x1D, (byte)(c.A0));
        L_A108:
            c.A1 = mem.ReadU32(c.A1);
            if (c.A1 == 0) { goto L_A1D0; }
            c.A2 = c.A2 + 1;
            goto L_A23C;
        L_A1D0:
            c.A2 = c.A2 + 1;
        L_A230:
            c.V1 = mem.ReadU16(c.S0 + 0x86);
            c.V0 = 0x08;
            // Stays in this stage until the count equals 8, then L_A314 advances the step and
            // clears the count.
            if (c.V1 != c.V0) { goto L_A400; }
        L_A314:
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            mem.WriteU16(c.S0 + 0x86, (ushort)(0));
            c.V0 = c.V0 + 1;
        L_A414:
            mem.WriteU16(c.S0 + 0x2C, (ushort)(c.V0));
            goto L_A400;
        L_A1E9:
            c.V1 = mem.ReadU32(c.S0 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At += c.V0;
            // Zeros the halfword at +0x32 of the indexed record (0x6FEC+0x32 = 0x701E).
            mem.WriteU16(c.At + 0x701E, (ushort)(0));
            c.V0 = mem.ReadU16(c.S0 + 0x86);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 0x86, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.S0 + 0x86);
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            c.V0 = ((c.V0 < c.V1) ? 1u : 0u);
            // Destroys the entity once the count exceeds the limit at +0x30; with the default 0x60
            // that is the 97th call.
            if (c.V0 == 0) { goto L_A400; }
            c.A0 = c.S0;
            c.RA = 0x801B0D60;
            DestroyEntity_bo6(c, m);
        L_A400:
            c.RA = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP += 80;
        }

        /// <summary>
        /// Probes halfword pairs at A0 until a halfword equal to 0xFF, each pair an x and y offset
        /// from the entity whose address is in the word at 0x80070000-0x3C48; a nonzero low byte of
        /// A1 adds the x offset and zero subtracts it. Hits fill the result from bit 0 with earlier
        /// pairs shifted higher, so hit, miss, hit returns 0b101 = 5, and only the low 8 bits come
        /// back in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckColliderOffsets_bo6(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 88;
            mem.WriteU32(c.SP + 72, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 76, c.S1);
            c.S1 = 0;
            mem.WriteU32(c.SP + 80, c.S2);
            c.S2 = c.A1;
            c.V0 = 0xFF;
            mem.WriteU32(c.SP + 84, c.RA);
            goto L_BD98;
        L_BD28:
            Interrupts.Poll(c, m);
            if (c.V0 == 0) { goto L_BD38; }
            // The result shifts left before each probe so earlier hits move up.
            c.S1 = c.S1 << 1;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
            c.V0 = mem.ReadU16(c.V0 + 2);
            c.S0 = c.S0 + 2;
            c.V0 = c.V0 + c.A0;
            goto L_BD84;
        L_BD38:
            c.S1 = c.S1 << 1;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
            c.V1 = mem.ReadU16(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 2);
            c.S0 = c.S0 + 2;
            c.V0 = c.V0 - c.V1;
        L_BD84:
            c.A0 = c.V0;
            c.A0 = c.A0 << 16;
            // Both coordinates are cut to 16 bits and sign-extended before the call.
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48);
            c.A2 = c.SP + 16;
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.V0 = mem.ReadU16(c.S0);
            c.A3 = 0;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3844);
            c.A1 = (uint)(((int)c.A1) >> 16);
            c.RA = 0x801B0E24;
            // Calls the function whose address is stored at 0x80040000-0x3844 with x, y, the
            // buffer at SP+16 and A3=0; bit 0 of the word at SP+16 afterwards counts as a hit.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            if ((c.V0 & 1) != 0) { goto L_BD70; }
            c.S0 = c.S0 + 2;
            goto L_BD7C;
        L_BD70:
            c.S0 = c.S0 + 2;
            c.S1 = c.S1 | 1;
        L_BD7C:
            c.V0 = 0xFF;
        L_BD98:
            c.V1 = (uint)(short)mem.ReadU16(c.S0);
            c.A0 = mem.ReadU16(c.S0);
            if (c.V1 != c.V0) { c.V0 = c.S2 & 0xFF; goto L_BD28; }
            c.V0 = c.S2 & 0xFF;
            c.V0 = c.S1 & 0xFF;
            c.RA = mem.ReadU32(c.SP + 84);
            c.S2 = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP += 88;
        }

        /// <summary>
        /// Follows a parent entity whose address is at +0x80, copying its position each call,
        /// spawns a child every sixth call and destroys itself when the parent's halfword at +0x26
        /// changes; steps other than 0 and 1 do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId13_bo6(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 20, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 44);
            c.V0 = 0x01;
            if (c.V1 == 0) { goto L_D8A0; }
            if (c.V1 != c.V0) { goto L_D994; }
            goto L_D8F0;
        L_D8A0:
            c.A0 = 0x80180000;
            c.A0 += 0x3D0;
            c.RA = 0x801B0EB4;
            InitializeEntity_bo6(c, m);
            c.V0 = mem.ReadU32(c.S0 + 0x80);
            c.V0 = mem.ReadU16(c.V0 + 0x26);
            // The parent's +0x26 value is saved at +0x8C for the check at the end, and step 0
            // falls through to the step-1 work in the same call.
            mem.WriteU16(c.S0 + 0x8C, (ushort)(c.V0));
        L_D8F0:
            c.V0 = mem.ReadU8(c.S0 + 0x7C);
            c.V1 = c.V0 + 1;
            c.V0 = ((c.V0 < 5u) ? 1u : 0u);
            mem.WriteU8(c.S0 + 0x7C, (byte)(c.V1));
            // The byte counter at +0x7C spawns only when its old value is 5 or more; it runs 0..5,
            // so spawning happens every 6th call, and it resets to 0 even when allocation returns
            // 0.
            if (c.V0 != 0) { goto L_D924; }
            c.A0 = 0x80080000;
            c.A0 -= 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801B0EF0;
            AllocEntity_bo6(c, m);
            c.S1 = c.V0;
            c.A0 = 0x02;
            if (c.S1 == 0) { goto L_D91C; }
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 0x801B0F08;
            // The child is set up from this entity with A0=2, then gets 2 at +0x26, the address
            // 0x801B0000-0xE00 at +0x28 and this entity's +0x30 value.
            CreateEntityFromEntity_bo6(c, m);
            c.V0 = 0x02;
            mem.WriteU16(c.S1 + 0x26, (ushort)(c.V0));
            c.V0 = 0x801B0000;
            c.V0 -= 0xE00;
            mem.WriteU32(c.S1 + 0x28, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x30);
            mem.WriteU16(c.S1 + 0x30, (ushort)(c.V0));
        L_D91C:
            mem.WriteU8(c.S0 + 0x7C, (byte)(0));
        L_D924:
            c.V0 = mem.ReadU32(c.S0 + 0x80);
            c.V1 = mem.ReadU32(c.S0 + 0x80);
            c.V0 = mem.ReadU16(c.V0 + 0x2);
            // Copies the parent's x (+0x02) and y (+0x06) every call.
            mem.WriteU16(c.S0 + 0x2, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.V1 + 0x6);
            c.V1 = mem.ReadU32(c.S0 + 0x80);
            mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.V1 + 0x26);
            c.V0 = mem.ReadU16(c.S0 + 0x8C);
            // Destroys itself when the parent's +0x26 differs from the value saved at step 0.
            if (c.V1 == c.V0) { goto L_D994; }
            c.A0 = c.S0;
            c.RA = 0x801B0F68;
            DestroyEntity_bo6(c, m);
        L_D994:
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 32;
        }
    }
}
