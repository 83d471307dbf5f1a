/*
 * Implements four entity routines over a register context `c` and emulated memory; each takes the
 * entity address in A0. Each opens a stack frame, spills the S registers and RA it uses, and
 * reloads them at its shared exit label. The u16 at entity+44 acts as a step, and zero means first
 * run: a fixed data table goes to InitializeEntity_are, and fields are set from tables, or from
 * values derived from the u16 at +48. Later calls animate, spawn child entities through
 * AllocEntity_are and the CreateEntity helpers, or call function pointers read from fixed
 * addresses through Dispatcher.Call.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;


namespace Recompiled {
    public static partial class SoTN_are {
        /// <summary>
        /// On first run, sets up a block from one of several 20-byte records, chosen by the u16 at
        /// entity+48. On every call, it animates the block with the record's animation pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ARE_EntityBackgroundBlock(CpuContext c, IMemory memory) {
            var mem = (PSMemory)memory;

            // Reserves 32 bytes of stack. S1, RA and S0 are spilled at offsets 20, 24 and 16 and
            // reloaded from the same slots at the end, so the calls below may overwrite them.
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.V1 = mem.ReadU16(c.S1 + 48u);
            c.A0 = mem.ReadU16(c.S1 + 44u);
            // These lines compute param*20. Shifting by 2 gives 4p, adding p gives 5p, and
            // shifting again gives 20p. For param 3 the record starts 60 bytes into the table at
            // base+3232.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 3232u;
            c.S0 = c.V0 + c.V1;
            // A nonzero step skips setup, so the field copies happen once. The animation call
            // after L3 runs on both paths.
            if (c.A0 != 0) goto L3; // no loop
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2784u;
            c.RA = 0x801B5958u;
            // InitializeEntity_are gets the fixed table at base+2784 in A0. The record pointer
            // stays in S0 for the copies that follow.
            InitializeEntity_are(c, memory);// Call
            c.V0 = mem.ReadU16(c.S0);
            mem.WriteU16(c.S1 + 84u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 2u);
            mem.WriteU16(c.S1 + 36u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 4u);
            mem.WriteU16(c.S1 + 90u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 6u);
            mem.WriteU16(c.S1 + 22u, (ushort)(c.V0));
            c.V0 = mem.ReadU8(c.S0 + 8u);
            mem.WriteU8(c.S1 + 25u, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.S0 + 10u);
            mem.WriteU8(c.S1 + 24u, (byte)(c.V0));
            // The u32 at record+12 is stored to entity+52 only when it is nonzero; a zero entry
            // leaves entity+52 as it was.
            c.V0 = mem.ReadU32(c.S0 + 12u);
            if (c.V0 == 0) goto L3;
            mem.WriteU32(c.S1 + 52u, c.V0);
            L3: // no loop
            c.A0 = mem.ReadU32(c.S0 + 16u);
            c.A1 = c.S1;
            c.RA = 0x801B59C0u;
            AnimateEntity_are(c, memory);// Call
            // RA was overwritten before each call; reloading it and S0/S1 from the entry slots
            // undoes that for the caller.
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        /// <summary>
        /// On first run, takes table bytes for the fields at +70, +71 and +124. On later calls it
        /// either copies four u16 table values into four consecutive u32 globals, or, for variant
        /// 6, sets two of those globals and advances the step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ARE_EntityLockCamera(CpuContext c, IMemory memory) {
            var mem = (PSMemory)memory;

            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = mem.ReadU16(c.S0 + 48u);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            // The byte at +109 is cleared on every call, before the step is checked.
            mem.WriteU8(c.S0 + 109u, (byte)(0));
            if (c.V0 == 0) goto L0;
            // The variant is masked to 16 bits, so the signed tests see 0..65535. Below 4 goes to
            // the table write. Variants 4 and 5 write only when the u32 global at +12480 is zero.
            // Variant 6 first tests bit 16 of a global halfword. Anything above 6 also goes to the
            // table write.
            c.V1 = c.S1 & (ushort)0xffffu;
            c.V0 = (uint)((int)(c.V1) < 4 ? 1 : 0);
            if (c.V0 != 0) goto L1; // no loop
            c.V0 = (uint)((int)(c.V1) < 6 ? 1 : 0);
            if (c.V0 == 0) goto L2; // no loop
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12480u);
            if (c.V0 != 0) goto L7; // no loop
            goto L1;
            L2: // no loop
            c.V0 = 6u;
            if (c.V1 != c.V0) goto L1; // no loop
            // For variant 6 with that bit set, the method zeroes the global at +12480, stores 1280
            // at +12488 and increments the step at +44, skipping the table write.
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU16(c.V0 + 29840u);
            c.V0 = c.V0 & 16u;
            if (c.V0 == 0) goto L1;
            c.V0 = 1280u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12480u, 0);
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12488u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            goto L7;
            L1: // no loop
            c.V0 = mem.ReadU16(c.S0 + 68u);
            if (c.V0 == 0) goto L7;
            c.RA = 0x801B5A98u;
            GetSideToPlayer_are(c, memory);// Call
            // GetSideToPlayer_are returns flags in V0. Entity+124, set on first run, decides
            // whether bit 1 or bit 0 is tested. Either way the result becomes 0 or 4, the offset
            // of the second group of four halfwords.
            c.V1 = mem.ReadU16(c.S0 + 124u);
            if (c.V1 == 0) goto L8; // no loop
            c.V0 = c.V0 & 2u;
            c.V1 = c.V0 << 1;
            goto L9;
            L8: // no loop
            c.V0 = c.V0 & 1u;
            c.V1 = c.V0 << 2;
            L9: // no loop
            c.V0 = c.S1 << 3;
            c.S1 = c.V1 + c.V0;
            c.V0 = c.S1 & (ushort)0xffffu;
            c.V0 = c.V0 << 1;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 3380u;
            c.V0 = c.V0 + c.V1;
            // The four halfwords are zero-extended and stored as u32 at +12480, +12484, +12488 and
            // +12492, in that order.
            c.V1 = mem.ReadU16(c.V0);
            c.V0 = c.V0 + 2u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12480u, c.V1);
            c.V1 = mem.ReadU16(c.V0);
            c.V0 = c.V0 + 2u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12484u, c.V1);
            c.V1 = mem.ReadU16(c.V0);
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12488u, c.V1);
            c.V0 = mem.ReadU16(c.V0 + 2u);
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12492u, c.V0);
            goto L7;
            L0: // no loop
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2772u;
            c.RA = 0x801B5B28u;
            InitializeEntity_are(c, memory);// Call
            // The byte at base+3372+variant becomes the u16 at +124, which later picks the side
            // bit. The byte at base+3364+variant goes to +70 when that flag is nonzero and to +71
            // when it is zero; the other field gets 16.
            c.V1 = c.S1 & (ushort)0xffffu;
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU8(c.At + 3372u);
            mem.WriteU16(c.S0 + 124u, (ushort)(c.V0));
            if (c.V0 == 0) goto L10; // no loop
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU8(c.At + 3364u);
            c.V0 = 16u;
            mem.WriteU8(c.S0 + 71u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 70u, (byte)(c.V1));
            goto L7;
            L10: // no loop
            c.V0 = 16u;
            mem.WriteU8(c.S0 + 70u, (byte)(c.V0));
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = mem.ReadU8(c.At + 3364u);
            mem.WriteU8(c.S0 + 71u, (byte)(c.V0));
            L7: // no loop
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        /// <summary>
        /// Handles a breakable whose variant is the top four bits of the u16 at +48, giving 0..15.
        /// It sets up from per-variant tables once and animates on each call. When the u16 at +68
        /// is nonzero, it spawns pieces by variant.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ARE_EntityBreakable(CpuContext c, IMemory memory) {
            var mem = (PSMemory)memory;

            // The 64-byte frame holds RA and all eight S registers, because S1 through S7 carry
            // values across calls in the spawn paths.
            c.SP = c.SP - 64u;
            mem.WriteU32(c.SP + 32u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 56u, c.RA);
            mem.WriteU32(c.SP + 52u, c.S7);
            mem.WriteU32(c.SP + 48u, c.S6);
            mem.WriteU32(c.SP + 44u, c.S5);
            mem.WriteU32(c.SP + 40u, c.S4);
            mem.WriteU32(c.SP + 36u, c.S3);
            mem.WriteU32(c.SP + 28u, c.S1);
            mem.WriteU32(c.SP + 24u, c.S0);
            c.V0 = mem.ReadU16(c.S2 + 48u);
            c.V1 = mem.ReadU16(c.S2 + 44u);
            if (c.V1 == 0) goto L0; // no loop
            // S1 = param >> 12 on both branches; for example, 0x3000 gives variant 3.
            c.S1 = c.V0 >> 12;
            goto L1;
            L0: // no loop
            c.S1 = c.V0 >> 12;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2700u;
            c.RA = 0x801B5BE4u;
            InitializeEntity_are(c, memory);// Call
            // Entity+36 gets a global halfword minus 20. Byte tables are indexed by the variant
            // and halfword tables by variant*2. For example, variant 3 reads bytes at base+3715
            // and base+3631, and halfwords 6 bytes into the tables at 3672, 3692, 3652 and 3724.
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU16(c.V0 + 29704u);
            c.V0 = c.V0 - 20u;
            mem.WriteU16(c.S2 + 36u, (ushort)(c.V0));
            c.V0 = c.S1 & (ushort)0xffffu;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU8(c.At + 3712u);
            mem.WriteU8(c.S2 + 24u, (byte)(c.V1));
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU8(c.At + 3628u);
            c.V0 = c.V0 << 1;
            mem.WriteU8(c.S2 + 71u, (byte)(c.V1));
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU16(c.At + 3672u);
            mem.WriteU16(c.S2 + 84u, (ushort)(c.V1));
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU16(c.At + 3692u);
            mem.WriteU16(c.S2 + 90u, (ushort)(c.V1));
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU16(c.At + 3652u);
            mem.WriteU16(c.S2 + 22u, (ushort)(c.V1));
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 3724u);
            mem.WriteU16(c.S2 + 18u, (ushort)(c.V0));
            L1: // no loop
            c.S0 = c.S1 & (ushort)0xffffu;
            c.V0 = c.S0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32(c.At + 3588u);
            c.A1 = c.S2;
            c.RA = 0x801B5C90u;
            AnimateEntity_are(c, memory);// Call
            // Variant 1 only. The index at +100 is multiplied by 52: 2v+v gives 3v, shifting gives
            // 12v, adding v gives 13v, shifting again gives 52v. Index 3 gives 156. The halfword
            // at +14 of that 52-byte record, in the array at base+28652, becomes 552 or 553,
            // chosen by bit 1 of a global u32.
            c.V0 = 1u;
            if (c.S0 != c.V0) goto L4; // no loop
            c.V1 = mem.ReadU32(c.S2 + 100u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 13928u);
            c.V1 = c.V1 & 2u;
            if (c.V1 == 0) goto L5; // no loop
            c.A0 = c.V0 + c.A0;
            c.V0 = 552u;
            goto L6;
            L5: // no loop
            c.A0 = c.V0 + c.A0;
            c.V0 = 553u;
            L6: // no loop
            mem.WriteU16(c.A0 + 14u, (ushort)(c.V0));
            L4: // no loop
            c.V0 = mem.ReadU16(c.S2 + 68u);
            if (c.V0 == 0) goto L44;
            // AllocEntity_are gets a start address in A0 and an end 6016 bytes later in A1. A zero
            // result skips the spawn and its +48 write.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801B5D04u;
            AllocEntity_are(c, memory);// Call
            c.S0 = c.V0;
            if (c.S0 == 0) goto L10; // no loop
            c.A0 = 2u;
            c.A1 = c.S0;
            c.RA = 0x801B5D18u;
            CreateEntityFromCurrentEntity_are(c, memory);// Call
            // The spawned entity's +48 gets the byte at base+3640 for this variant.
            c.V0 = c.S1 & (ushort)0xffffu;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At + 3640u);
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            goto L11;
            L10: // no loop
            c.A0 = 2u;
            L11: // no loop
            c.V1 = c.S1 - 1u;
            c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
            if (c.V0 == 0) goto L21; // jump table
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 21168u);
            switch(c.V0) {
                case 2149277016u: goto L14;
                case 2149277032u: goto L15;
                case 2149277252u: goto L16;
                case 2149277316u: goto L17;
                case 2149277384u: goto L18;
                case 2149277476u: goto L21;
            }
            // Any other loaded target is run through Dispatcher.Call, and the method returns right
            // after it.
            Dispatcher.Call(c, memory, c.V0);
            return;
            L14: // no loop
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1580u;
            goto L22;
            L15: // no loop
            c.S5 = 3u;
            c.RA = 0x801B5D70u;
            GetSideToPlayer_are(c, memory);// Call
            c.V0 = c.V0 & 1u;
            c.V1 = mem.ReadU16(c.S2 + 6u);
            c.S0 = c.S1 & (ushort)0xffffu;
            mem.WriteU16(c.S2 + 20u, (ushort)(c.V0));
            c.V0 = 2u;
            // S3 starts 40 below this entity's +6 value and grows by 16 per round. With +6 at 100
            // and variant 2, the rounds use 60, 76, 92 and 108.
            c.S3 = c.V1 - 40u;
            if (c.S0 != c.V0) goto L24; // no loop
            c.S5 = 4u;
            L24: // no loop
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 3748u;
            c.V0 = 3u;
            c.S1 = 0;
            if (c.S0 != c.V0) goto L26; // no loop
            c.V1 = c.V1 + 10u;
            L26: // no loop
            c.S4 = c.V1;
            if (c.S5 == 0) goto L21;
            c.S6 = 2148007936u;
            c.S6 = c.S6 - 10152u;
            c.S7 = c.S6 + 6016u;
            while (true) {
                Interrupts.Poll(c, memory);
                c.A0 = c.S6;
                c.A1 = c.S7;
                c.RA = 0x801B5DC8u;
                AllocEntity_are(c, memory);// Call
                c.S0 = c.V0;
                if (c.S0 == 0) goto L28; // no loop
                // Each round makes up to two entities from this one at the same +6. The first,
                // made with argument 33, gets the table entry at +48 and the stored side at +20.
                // The second, made with argument 2, gets 0 at +48.
                c.A0 = 33u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801B5DE0u;
                CreateEntityFromEntity_are(c, memory);// Call
                mem.WriteU16(c.S0 + 6u, (ushort)(c.S3));
                c.V0 = mem.ReadU16(c.S4);
                mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S2 + 20u);
                mem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
                goto L29;
                L28: // no loop
                c.A0 = 33u;
                L29: // no loop
                c.A0 = c.S6;
                c.A1 = c.S7;
                c.RA = 0x801B5E08u;
                AllocEntity_are(c, memory);// Call
                c.S0 = c.V0;
                c.S4 = c.S4 + 2u;
                if (c.S0 == 0) goto L32; // no loop
                c.A0 = 2u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801B5E24u;
                CreateEntityFromEntity_are(c, memory);// Call
                mem.WriteU16(c.S0 + 6u, (ushort)(c.S3));
                mem.WriteU16(c.S0 + 48u, (ushort)(0));
                L32: // no loop
                c.S1 = c.S1 + 1u;
                // A signed comparison of the counter against 3 or 4 ends the loop.
                c.V0 = (uint)((int)(c.S1) < (int)(c.S5) ? 1 : 0);
                if (c.V0 == 0) break;
                c.S3 = c.S3 + 16u;
            }
            c.S3 = c.S3 + 16u;
            goto L21;
            L16: // no loop
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801B5E54u;
            AllocEntity_are(c, memory);// Call
            c.S0 = c.V0;
            if (c.S0 == 0) goto L35; // no loop
            c.A0 = 33u;
            c.A1 = c.S0;
            c.RA = 0x801B5E6Cu;
            CreateEntityFromCurrentEntity_are(c, memory);// Call
            c.V0 = 256u;
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            L35: // no loop
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1565u;
            goto L22;
            L17: // no loop
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1565u;
            c.RA = 0x801B5E98u;
            Dispatcher.Call(c, memory, c.V0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801B5EA8u;
            AllocEntity_are(c, memory);// Call
            c.S0 = c.V0;
            // A0 is set to 12 before the null test. If allocation fails, the jump to L19 skips
            // only the +48 write.
            c.A0 = 12u;
            if (c.S0 == 0) goto L19; // no loop
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801B5EC0u;
            CreateEntityFromEntity_are(c, memory);// Call
            c.V0 = 40u;
            goto L41;
            L18: // no loop
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1565u;
            c.RA = 0x801B5EDCu;
            Dispatcher.Call(c, memory, c.V0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801B5EECu;
            AllocEntity_are(c, memory);// Call
            c.S0 = c.V0;
            c.A0 = 12u;
            if (c.S0 == 0) goto L19; // no loop
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 0x801B5F04u;
            CreateEntityFromEntity_are(c, memory);// Call
            c.V0 = 41u;
            L41: // no loop
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            L19: // no loop
            c.A0 = c.S2;
            c.RA = 0x801B5F14u;
            PreventEntityFromRespawning_are(c, memory);// Call
            c.A0 = c.S2;
            c.RA = 0x801B5F1Cu;
            DestroyEntity_are(c, memory);// Call
            goto L44;
            L21: // no loop
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1588u;
            L22: // no loop
            c.RA = 0x801B5F38u;
            Dispatcher.Call(c, memory, c.V0);
            c.A0 = c.S2;
            c.RA = 0x801B5F40u;
            ReplaceBreakableWithItemDrop_are(c, memory);// Call
            L44: // no loop
            c.RA = mem.ReadU32(c.SP + 56u);
            c.S7 = mem.ReadU32(c.SP + 52u);
            c.S6 = mem.ReadU32(c.SP + 48u);
            c.S5 = mem.ReadU32(c.SP + 44u);
            c.S4 = mem.ReadU32(c.SP + 40u);
            c.S3 = mem.ReadU32(c.SP + 36u);
            c.S2 = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 64u;
        }
        /// <summary>
        /// On first run, flags 512 and 256 in the u16 at +48 select one of two fixed setups, each
        /// ending at step 256. Otherwise it takes a 52-byte record, fills it and seeds +8 and +12
        /// from Random_are. On later calls it moves, updates the record and runs a check; bit 0 of
        /// the check's result makes it spawn one child and destroy itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ARE_EntityBreakableDebris(CpuContext c, IMemory memory) {
            var mem = (PSMemory)memory;

            // The 72-byte frame includes SP+16, used as the output slot for the check call near
            // the end.
            c.SP = c.SP - 72u;
            mem.WriteU32(c.SP + 60u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 64u, c.RA);
            mem.WriteU32(c.SP + 56u, c.S0);
            // Step 0 runs setup and step 1 jumps to the update. Any other step, including the 256
            // stored below, returns at once.
            c.V1 = mem.ReadU16(c.S1 + 44u);
            if (c.V1 == 0) goto L0;
            c.V0 = 1u;
            if (c.V1 == c.V0) goto L20;
            goto L4;
            L0: // no loop
            c.V1 = mem.ReadU16(c.S1 + 48u);
            // Bit 512 is tested before bit 256, so a value with both flags takes the first setup.
            c.V0 = c.V1 & 512u;
            if (c.V0 == 0) goto L5;
            c.V0 = c.V1 & 256u;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2808u;
            c.RA = 0x801B5FC8u;
            InitializeEntity_are(c, memory);// Call
            c.V0 = 25u;
            mem.WriteU16(c.S1 + 86u, (ushort)(c.V0));
            goto L7;
            L5: // no loop
            c.V0 = c.V1 & 256u;
            if (c.V0 == 0) goto L8;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2748u;
            c.RA = 0x801B5FECu;
            InitializeEntity_are(c, memory);// Call
            c.V0 = 4294934538u;
            mem.WriteU16(c.S1 + 84u, (ushort)(c.V0));
            c.V0 = 91u;
            mem.WriteU16(c.S1 + 90u, (ushort)(c.V0));
            c.V0 = 554u;
            mem.WriteU16(c.S1 + 22u, (ushort)(c.V0));
            c.V0 = 21u;
            mem.WriteU16(c.S1 + 86u, (ushort)(c.V0));
            c.V0 = 106u;
            mem.WriteU16(c.S1 + 36u, (ushort)(c.V0));
            L7: // no loop
            c.V0 = 256u;
            mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            goto L4;
            L8: // no loop
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2724u;
            c.RA = 0x801B6030u;
            InitializeEntity_are(c, memory);// Call
            // Calls the fixed-slot function pointer with A0=4 and A1=2, and sign-extends the
            // result from 16 bits. A result of -1 goes to L13, which destroys this entity without
            // spawning.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 2u;
            c.RA = 0x801B6048u;
            Dispatcher.Call(c, memory, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)(c.V0) >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 == c.V0) goto L13; // no loop
            // Otherwise the result is a record index multiplied by 52, as in ARE_EntityBreakable;
            // index 2 gives base+28652+104. The index goes to +100, which ARE_EntityBreakable's
            // variant 1 also reads, and the record address goes to +124. Bit 23 (8388608) is set
            // in +52.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.A0 = c.S0;
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            mem.WriteU32(c.S1 + 100u, c.A1);
            mem.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S1 + 52u, c.V0);
            c.RA = 0x801B6098u;
            UnkPolyFunc2_are(c, memory);// Call
            c.V0 = 22u;
            mem.WriteU16(c.S0 + 26u, (ushort)(c.V0));
            c.V0 = 558u;
            mem.WriteU16(c.S0 + 14u, (ushort)(c.V0));
            c.V0 = 152u;
            mem.WriteU8(c.S0 + 36u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 12u, (byte)(c.V0));
            c.V0 = 167u;
            mem.WriteU8(c.S0 + 48u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 48u);
            // Bytes +25/+13 get p*16-124, and bytes +49/+37 get that value plus 15, each truncated
            // to a byte; p=10 gives 36 and 51.
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - 124u;
            c.V1 = c.V0 + 15u;
            mem.WriteU8(c.S0 + 49u, (byte)(c.V1));
            mem.WriteU8(c.S0 + 37u, (byte)(c.V1));
            // The u32 at record+0 points to a second block. Its +20 and +10 copy the entity's +2
            // and +6 halfwords here and again on every update.
            c.V1 = mem.ReadU32(c.S0 + 0u);
            mem.WriteU8(c.S0 + 25u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 13u, (byte)(c.V0));
            c.V0 = mem.ReadU16(c.S1 + 2u);
            mem.WriteU16(c.V1 + 20u, (ushort)(c.V0));
            c.V1 = mem.ReadU32(c.S0 + 0u);
            c.V0 = mem.ReadU16(c.S1 + 6u);
            mem.WriteU16(c.V1 + 10u, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0 + 0u);
            c.V1 = 16u;
            mem.WriteU16(c.V0 + 28u, (ushort)(c.V1));
            c.V0 = mem.ReadU32(c.S0 + 0u);
            mem.WriteU16(c.V0 + 30u, (ushort)(c.V1));
            c.V1 = mem.ReadU32(c.S0 + 0u);
            c.V0 = 128u;
            mem.WriteU8(c.V1 + 42u, (byte)(c.V0));
            c.V1 = mem.ReadU16(c.S1 + 36u);
            c.V0 = 2u;
            mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 38u, (ushort)(c.V1));
            c.RA = 0x801B613Cu;
            // The low three bits of Random_are times 4096, plus 32768, give 32768..61440; r=5
            // gives 53248. That value goes to +8, negated when +20 is zero. +12 gets the same kind
            // of value minus 32768, which is -32768..-4096 as signed.
            Random_are(c, memory);// Call
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 << 12;
            c.S0 = 32768u;
            c.V1 = mem.ReadU16(c.S1 + 20u);
            c.V0 = c.V0 + c.S0;
            if (c.V1 == 0) goto L16; // no loop
            mem.WriteU32(c.S1 + 8u, c.V0);
            goto L17;
            L16: // no loop
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.S1 + 8u, c.V0);
            L17: // no loop
            c.RA = 0x801B6168u;
            Random_are(c, memory);// Call
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 << 12;
            c.V0 = c.V0 - c.S0;
            mem.WriteU32(c.S1 + 12u, c.V0);
            L20: // no loop
            c.RA = 0x801B6180u;
            MoveEntity_are(c, memory);// Call
            c.V0 = mem.ReadU32(c.S1 + 12u);
            c.S0 = mem.ReadU32(c.S1 + 124u);
            // After MoveEntity_are, +12 gains 8192 on each update.
            c.V0 = c.V0 + 8192u;
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.V1 = mem.ReadU32(c.S0 + 0u);
            c.V0 = mem.ReadU16(c.S1 + 2u);
            mem.WriteU16(c.V1 + 20u, (ushort)(c.V0));
            c.V1 = mem.ReadU32(c.S0 + 0u);
            c.V0 = mem.ReadU16(c.S1 + 6u);
            mem.WriteU16(c.V1 + 10u, (ushort)(c.V0));
            // The block's halfword at +26 changes by 16 per update, upward when +20 is nonzero and
            // downward otherwise, wrapping in 16 bits.
            c.V0 = mem.ReadU16(c.S1 + 20u);
            if (c.V0 == 0) goto L24; // no loop
            c.V1 = mem.ReadU32(c.S0 + 0u);
            c.V0 = mem.ReadU16(c.V1 + 26u);
            c.V0 = c.V0 + 16u;
            goto L25;
            L24: // no loop
            c.V1 = mem.ReadU32(c.S0 + 0u);
            c.V0 = mem.ReadU16(c.V1 + 26u);
            c.V0 = c.V0 - 16u;
            L25: // no loop
            mem.WriteU16(c.V1 + 26u, (ushort)(c.V0));
            c.A0 = c.S0;
            c.RA = 0x801B61F4u;
            UnkPrimHelper_are(c, memory);// Call
            // The check gets these arguments: A0 = +2 sign-extended; A1 = (+6 + 8) cut to 16 bits
            // and sign-extended, so 0xFFFC gives 65540, whose low half is 4; A2 = SP+16; A3 = 0.
            c.A2 = c.SP + 16u;
            c.A3 = 0;
            c.A1 = mem.ReadU16(c.S1 + 6u);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 8u;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.RA = 0x801B621Cu;
            Dispatcher.Call(c, memory, c.V0);
            // Only bit 0 of the u32 written to SP+16 is tested. When it is set, the slot is called
            // with 1667, one child with 0 at +48 is spawned from the first range if allocation
            // succeeds, and this entity is destroyed.
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0) goto L4; // no loop
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1667u;
            c.RA = 0x801B6244u;
            Dispatcher.Call(c, memory, c.V0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801B6254u;
            AllocEntity_are(c, memory);// Call
            c.S0 = c.V0;
            if (c.S0 == 0) goto L28; // no loop
            c.A0 = 2u;
            c.A1 = c.S0;
            c.RA = 0x801B6268u;
            CreateEntityFromCurrentEntity_are(c, memory);// Call
            mem.WriteU16(c.S0 + 48u, (ushort)(0));
            goto L29;
            L28: // no loop
            c.A0 = 2u;
            L29: // no loop
            c.A0 = c.S1;
            c.RA = 0x801B6274u;
            DestroyEntity_are(c, memory);// Call
            goto L4;
            L13: // no loop
            c.V0 = c.A1 << 1;
            goto L29;
            L4: // no loop
            c.RA = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
        }
    }
}
