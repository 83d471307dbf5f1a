/*
 * Per-frame entity routines for module are, written against a register context (CpuContext) and a
 * memory object: arguments arrive in A0–A3, results leave in V0, and each method moves SP down to
 * save RA and the S registers it uses, restoring them on its normal exit. Calls to other routines
 * set RA before the call, and calls through function pointers go through Dispatcher.Call. Every
 * loop calls Interrupts.Poll once per iteration. The entity methods keep a step number in the
 * halfword at +44 and run one step per call. The message box shares a table of 52-byte records
 * with the routine that hands out their indexes, and it walks a linked chain that starts from the
 * record.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    /// <summary>Recompiled functions for module <c>are</c>.</summary>
    public static partial class SoTN_are
    {
        /// <summary>
        /// Spawn-and-latch logic for a drop entity. Step 0 may destroy the entity at once if its
        /// flag bit is already set. Steps 1–4 set that flag once the byte at +72 becomes nonzero.
        /// Every call that does not destroy the entity then runs the handler stored at +184.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHeartDrop_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)(object)m;
            // The 24-byte frame holds only RA, at SP+16, which the exit at L1 restores.
            c.SP = c.SP - 24u;
            c.A2 = c.A0;
            mem.WriteU32(c.SP + 16u, c.RA);
            // The step halfword at +44 picks the path: 0 runs setup, 1–4 may latch the flag, and 5
            // or more only runs the handler.
            c.V0 = mem.ReadU16(c.A2 + 44u);
            if (c.V0 != 0u) { c.V0 = (uint)((c.V0 < 5u) ? 1 : 0); }
            else {
            c.V0 = (uint)((c.V0 < 5u) ? 1 : 0);
            c.V0 = mem.ReadU16(c.A2 + 48u);
            // The flag number is the halfword at +48 plus 208. It is kept at +180 so later calls
            // reuse it after +48 has been rewritten.
            c.A0 = c.V0 + 208u;
            c.V0 = c.A0;
            mem.WriteU16(c.A2 + 180u, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            // The flag is tested as bit (flag & 7) of byte (flag >> 3) in a bitset at a fixed
            // address. For example, +48 = 5 gives flag 213, which is byte 26, bit 5.
            c.V0 = c.V0 >> 3;
            c.At = 2147745792u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At - 16660u);
            c.V1 = c.A0 & 7u;
            c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
            c.V0 = c.V0 & 1u;
            // Both branches subtract the 208 again, so A0 holds the raw +48 value.
            if (c.V0 == 0u) { c.A0 = c.A0 - 208u; }
            else {
            c.A0 = c.A0 - 208u;
            c.A0 = c.A2;
            c.RA = 2149315304u;
            // When the flag is already set, the entity is destroyed and its handler is not run on
            // this call.
            DestroyEntity_are(c, m);
            goto L1;
            }
            c.V0 = c.A0 & 65535u;
            // The raw +48 value indexes a table of halfwords, 2 bytes per entry, at a fixed base
            // plus 4072.
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU16(c.At + 4072u);
            // A table value below 128 selects one handler address for +184. A value of 128 or more
            // selects the other handler and has 128 subtracted, so 130 becomes 2.
            c.V0 = (uint)((c.A0 < 128u) ? 1 : 0);
            if (c.V0 != 0u) {
            c.V0 = 2149318656u;
            c.V0 = c.V0 - 10996u;
            mem.WriteU32(c.A2 + 184u, c.V0);
            }
            else {
            c.V0 = 2149318656u;
            c.V0 = c.V0 - 8416u;
            mem.WriteU32(c.A2 + 184u, c.V0);
            c.A0 = c.A0 - 128u;
            }
            c.V0 = 32768u;
            c.V0 = c.A0 + c.V0;
            // The table value is written back to +48 with 32768 added, so the top bit of the
            // halfword is set. For example, 2 becomes 32770.
            mem.WriteU16(c.A2 + 48u, (ushort)c.V0);
            goto L0;
            }
            c.A0 = mem.ReadU16(c.A2 + 180u);
            // V0 is 1 here only for steps 1–4, from the step compare at entry.
            if (c.V0 != 0u) {
            c.V0 = mem.ReadU8(c.A2 + 72u);
            if (c.V0 == 0u) { c.A1 = c.A0 >> 3; }
            else {
            // When byte +72 is nonzero, the flag bit is set by a read-modify-write of its single
            // byte, and the step jumps to 5 so this happens only once. A later spawn with the same
            // flag number is then destroyed in step 0.
            c.A1 = c.A0 >> 3;
            c.A0 = c.A0 & 7u;
            c.V0 = 1u;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            c.V1 = mem.ReadU8(c.At - 16660u);
            c.V0 = c.V0 << ((int)c.A0 & 31);
            c.V1 = c.V1 | c.V0;
            c.V0 = 5u;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            mem.WriteU8(c.At - 16660u, (byte)c.V1);
            mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
            }
            }
            L0:
            c.V0 = mem.ReadU32(c.A2 + 184u);
            c.A0 = c.A2;
            c.RA = 2149315488u;
            Dispatcher.Call(c, m, c.V0);
            L1:
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Entry point that lets the text-patch hook run first. When PreHook.Run returns false, the
        /// implementation is skipped for this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_are(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(Recompiled.Translation.TextPatches.MessageBox, c, m)) return;
            EntityMessageBox_are_Impl(c, m);
        }

        /// <summary>
        /// Message-box state machine, run one step per call. Step 0 reads the box size, step 1 lays
        /// out the chain nodes around the entity, step 2 draws the text into a 4-bit buffer and
        /// uploads it, step 3 animates over 8 calls, and step 4 counts down the duration. Fields
        /// used: +100 is the record index, +124 the text pointer, +128/+130 the width and height,
        /// +134 the frame counter, and +48 the duration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_are_Impl(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)(object)m;
            // The 80-byte frame keeps S0–S3 and RA at SP+56..72. SP+16..24 hold stack arguments,
            // SP+32..38 a rectangle, and SP+40 the halfword passed to BlitChar.
            c.SP = c.SP - 80u;
            mem.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 72u, c.RA);
            mem.WriteU32(c.SP + 68u, c.S3);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            // Steps 0–4 read a 4-byte entry from a jump table. Known entries map to the labels
            // below, and any other entry is called through Dispatcher.Call, after which the method
            // returns.
            c.V0 = (uint)((c.V1 < 5u) ? 1 : 0);
            if (c.V0 == 0u) { c.V0 = c.V1 << 2; }
            else {
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 21488u);
            uint dispatchKey = c.V0;
            switch (dispatchKey)
            {
                case 2149315576u: goto L0;
                case 2149315804u: goto L1;
                case 2149316280u: goto L3;
                case 2149316496u: goto L4;
                case 2149316756u: goto L7;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
            L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2712u;
            c.RA = 2149315592u;
            InitializeEntity_are(c, m);
            c.V1 = 65536u;
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.A0 = mem.ReadU16(c.S0 + 48u);
            // The flag word at +52 gets bit 16 set and bit 27 toggled.
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728u;
            c.V0 = c.V0 ^ c.V1;
            // A duration of zero at +48 defaults to 96.
            if (c.A0 != 0u) { mem.WriteU32(c.S0 + 52u, c.V0); }
            else {
            mem.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 96u;
            mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            // A routine loaded from a fixed address is called with 4 and 3. Its result is used as
            // a signed 16-bit record index.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149315656u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            // A result of -1 resets the step to 0 and exits, so setup is tried again on the next
            // call.
            if (c.A0 != c.V0) { c.V0 = c.A0 << 1; }
            else {
            c.V0 = c.A0 << 1;
            mem.WriteU16(c.S0 + 44u, (ushort)0);
            goto L8;
            }
            // The index is multiplied by 52 through shifts: i*2 + i = 3i, then *4 = 12i, then + i
            // = 13i, then *4 = 52i. For example, i = 2 gives 104, and the record address is base +
            // 28652 + 104.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            // The index is kept at +100 so steps 1, 3 and 4 can find the same record.
            mem.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u) { mem.WriteU32(c.S0 + 52u, c.V0); }
            else {
            mem.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 8u;
            // The first word of each node is the next pointer, and zero ends the chain. Every node
            // visited gets 8 in its halfword +50.
            do {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
            c.A1 = mem.ReadU32(c.A1);
            } while (c.A1 != 0u);
            }
            // The text starts with a 2-byte header: width goes to +128 and height to +130. The
            // pointer is then advanced past the header to the text body.
            c.A0 = mem.ReadU32(c.S0 + 124u);
            c.V0 = mem.ReadU8(c.A0);
            mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 124u);
            c.V1 = mem.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            mem.WriteU32(c.S0 + 124u, c.V0);
            mem.WriteU16(c.S0 + 130u, (ushort)c.V1);
            goto L8;
            L1:
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            mem.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 64u;
            mem.WriteU16(c.SP + 32u, (ushort)0);
            mem.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            mem.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 2149315852u;
            SoTN_main.ClearImage(c, m);
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0u) { c.A2 = 0u; }
            else {
            c.A2 = 0u;
            c.A0 = 128u;
            while (true)
            {
            Interrupts.Poll(c, m);
            // Node 0 is placed centred on the entity position at +2/+6: its x is x - width/2 and
            // its y is y - height/2. For example, x 128 with width 40 gives 108. Width and height
            // also go to bytes +24/+25.
            if (c.A2 != 0u) { c.V0 = 3u; }
            else {
            c.V0 = 3u;
            c.V0 = 6u;
            mem.WriteU8(c.A1 + 7u, (byte)c.V0);
            c.V0 = 16u;
            mem.WriteU16(c.A1 + 26u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 128u);
            c.V1 = mem.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 >> 1;
            c.V1 = c.V1 - c.V0;
            mem.WriteU16(c.A1 + 8u, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S0 + 130u);
            c.V1 = mem.ReadU16(c.S0 + 6u);
            mem.WriteU8(c.A1 + 12u, (byte)0);
            mem.WriteU8(c.A1 + 13u, (byte)c.A0);
            c.V0 = c.V0 >> 1;
            c.V1 = c.V1 - c.V0;
            mem.WriteU16(c.A1 + 10u, (ushort)c.V1);
            c.V0 = mem.ReadU8(c.S0 + 128u);
            mem.WriteU8(c.A1 + 24u, (byte)c.V0);
            c.V1 = mem.ReadU8(c.S0 + 130u);
            c.V0 = 417u;
            mem.WriteU16(c.A1 + 14u, (ushort)c.V0);
            c.V0 = 509u;
            mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
            c.V0 = 8u;
            mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
            mem.WriteU8(c.A1 + 25u, (byte)c.V1);
            goto L2;
            }
            // Every other node gets type byte 3 and four (x,y) pairs at stride 12. Left x is x -
            // width/2 - 4 and right x is x + width/2 + 4, so x 128 with width 40 gives 104 and
            // 152.
            mem.WriteU8(c.A1 + 7u, (byte)c.V0);
            c.V1 = mem.ReadU16(c.S0 + 128u);
            c.V0 = mem.ReadU16(c.S0 + 2u);
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - 4u;
            mem.WriteU16(c.A1 + 32u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 8u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S0 + 128u);
            c.V0 = mem.ReadU16(c.S0 + 2u);
            mem.WriteU8(c.A1 + 40u, (byte)0);
            mem.WriteU8(c.A1 + 28u, (byte)0);
            mem.WriteU8(c.A1 + 16u, (byte)0);
            mem.WriteU8(c.A1 + 4u, (byte)0);
            mem.WriteU8(c.A1 + 41u, (byte)0);
            mem.WriteU8(c.A1 + 29u, (byte)0);
            mem.WriteU8(c.A1 + 17u, (byte)0);
            mem.WriteU8(c.A1 + 5u, (byte)0);
            mem.WriteU8(c.A1 + 42u, (byte)0);
            mem.WriteU8(c.A1 + 30u, (byte)0);
            mem.WriteU8(c.A1 + 18u, (byte)0);
            mem.WriteU8(c.A1 + 6u, (byte)0);
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 4u;
            mem.WriteU16(c.A1 + 44u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = 1u;
            // Node 1 puts all four y values at y - height/2 - 4 and sets bytes 6, 18, 30 and 42 to
            // 128. Later nodes use y + height/2 + 4 and bytes 5, 17, 29 and 41.
            if (c.A2 == c.V0) {
            c.V1 = mem.ReadU16(c.S0 + 130u);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            mem.WriteU8(c.A1 + 42u, (byte)c.A0);
            mem.WriteU8(c.A1 + 30u, (byte)c.A0);
            mem.WriteU8(c.A1 + 18u, (byte)c.A0);
            mem.WriteU8(c.A1 + 6u, (byte)c.A0);
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - 4u;
            }
            else {
            c.V1 = mem.ReadU16(c.S0 + 130u);
            c.V0 = mem.ReadU16(c.S0 + 6u);
            mem.WriteU8(c.A1 + 41u, (byte)c.A0);
            mem.WriteU8(c.A1 + 29u, (byte)c.A0);
            mem.WriteU8(c.A1 + 17u, (byte)c.A0);
            mem.WriteU8(c.A1 + 5u, (byte)c.A0);
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 4u;
            }
            mem.WriteU16(c.A1 + 46u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
            mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.V0 = 508u;
            mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
            c.V0 = 17u;
            mem.WriteU16(c.A1 + 50u, (ushort)c.V0);
            L2:
            c.A1 = mem.ReadU32(c.A1);
            if (c.A1 == 0u) break;
            c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
            }
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L6;
            L3:
            c.V0 = mem.ReadU16(c.S0 + 128u);
            c.V1 = mem.ReadU16(c.S0 + 130u);
            // The buffer holds two pixels per byte, so it is (width/2)*height bytes. A 40×32 box
            // clears 640 bytes.
            c.V0 = c.V0 >> 1;
            long tLong0 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)tLong0;
            c.HI = (uint)(tLong0 >> 32);
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 4124u;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 124u);
            c.A2 = 0u;
            c.V0 = c.LO;
            // A size of zero or less skips the clearing loop.
            if ((int)c.V0 <= 0) { mem.WriteU16(c.SP + 40u, (ushort)0); }
            else {
            mem.WriteU16(c.SP + 40u, (ushort)0);
            while (true)
            {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.S1, (byte)0);
            c.V0 = mem.ReadU16(c.S0 + 128u);
            c.V1 = mem.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 >> 1;
            long tLong1 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)tLong1;
            c.HI = (uint)(tLong1 >> 32);
            c.A2 = c.A2 + 1u;
            c.V0 = c.LO;
            c.V0 = (uint)(((int)c.A2 < (int)c.V0) ? 1 : 0);
            if (c.V0 == 0u) break;
            c.S1 = c.S1 + 1u;
            }
            c.S1 = c.S1 + 1u;
            c.S1 = c.S2;
            }
            c.S3 = 1u;
            while (true)
            {
            Interrupts.Poll(c, m);
            // A byte of 0 ends the text. A byte of 1 moves output to the buffer start plus
            // width*8, which is 16 rows of width/2 bytes (320 for width 40), and resets the
            // halfword at SP+40 to 0.
            c.V0 = mem.ReadU8(c.A0);
            if (c.V0 == 0u) { c.A1 = 0u; break; }
            c.A1 = 0u;
            if (c.V0 != c.S3) { c.A1 = c.SP + 40u; }
            else {
            c.A1 = c.SP + 40u;
            c.V0 = mem.ReadU16(c.S0 + 128u);
            c.A0 = c.A0 + 1u;
            mem.WriteU16(c.SP + 40u, (ushort)0);
            c.V0 = c.V0 << 3;
            c.S1 = c.S2 + c.V0;
            continue;
            }
            // Any other byte goes to BlitChar with the text pointer, SP+40, the current row base
            // and the row size width/2. The returned V0 becomes the next text pointer.
            c.A3 = mem.ReadU16(c.S0 + 128u);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 2149316440u;
            BlitChar_are(c, m);
            c.A0 = c.V0;
            }
            // LoadTPage gets the buffer in A0 and zero in A1–A3 (A1 is cleared when the text
            // ends). Its stack arguments are 384, width and height, the same y that step 1
            // cleared.
            c.A0 = c.S2;
            c.V0 = 384u;
            mem.WriteU32(c.SP + 16u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 128u);
            c.A2 = 0u;
            mem.WriteU32(c.SP + 20u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            mem.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149316488u;
            SoTN_main.LoadTPage(c, m);
            goto L5;
            L4:
            c.V0 = mem.ReadU16(c.S0 + 134u);
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            // The counter is incremented before use, so the first call uses 1.
            mem.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU32(c.At + 28652u);
            if (c.A1 == 0u) { c.A2 = 0u; }
            else {
            c.A2 = 0u;
            while (true)
            {
            Interrupts.Poll(c, m);
            if (c.A2 == 0u) {
            c.V0 = mem.ReadU16(c.S0 + 130u);
            c.V1 = mem.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 8u;
            // The offset is ((height+8)*counter)/8, where adding 7 before the arithmetic shift
            // rounds negatives toward zero. Height 32 gives 5 at counter 1 and 40 at counter 8.
            long tLong2 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)tLong2;
            c.HI = (uint)(tLong2 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) { c.V0 = c.V0 + 7u; }
            c.V0 = (uint)((int)c.V0 >> 3);
            // Node 0 sets its y at 34/46 to its y at 10 plus the offset, and lowers bytes 6 and 18
            // by 16. Other nodes set y at 10/22 to y at 34 minus the offset and lower bytes 29 and
            // 41. Eight steps of 16 take 128 down to 0.
            c.V1 = mem.ReadU16(c.A1 + 10u);
            c.A0 = mem.ReadU8(c.A1 + 18u);
            c.V1 = c.V1 + c.V0;
            c.A0 = c.A0 - 16u;
            mem.WriteU16(c.A1 + 46u, (ushort)c.V1);
            mem.WriteU16(c.A1 + 34u, (ushort)c.V1);
            mem.WriteU8(c.A1 + 18u, (byte)c.A0);
            mem.WriteU8(c.A1 + 6u, (byte)c.A0);
            }
            else {
            c.V0 = mem.ReadU16(c.S0 + 130u);
            c.V1 = mem.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 8u;
            long tLong3 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)tLong3;
            c.HI = (uint)(tLong3 >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) { c.V0 = c.V0 + 7u; }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V1 = mem.ReadU16(c.A1 + 34u);
            c.A0 = mem.ReadU8(c.A1 + 41u);
            c.V1 = c.V1 - c.V0;
            c.A0 = c.A0 - 16u;
            mem.WriteU16(c.A1 + 22u, (ushort)c.V1);
            mem.WriteU16(c.A1 + 10u, (ushort)c.V1);
            mem.WriteU8(c.A1 + 41u, (byte)c.A0);
            mem.WriteU8(c.A1 + 29u, (byte)c.A0);
            }
            c.A1 = mem.ReadU32(c.A1);
            if (c.A1 == 0u) break;
            c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
            }
            c.V1 = mem.ReadU16(c.S0 + 134u);
            c.V0 = 8u;
            // The step stays at 3 until the counter reaches 8.
            if (c.V1 != c.V0) goto L8;
            // Shared by steps 2 and 3: the counter is cleared and the step advanced.
            L5:
            c.V0 = mem.ReadU16(c.S0 + 44u);
            mem.WriteU16(c.S0 + 134u, (ushort)0);
            c.V0 = c.V0 + 1u;
            L6:
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L8;
            L7:
            c.V1 = mem.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            // The halfword at record offset 50 (28652 + 50) is zeroed on every step-4 call.
            mem.WriteU16(c.At + 28702u, (ushort)0);
            c.V0 = mem.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S0 + 134u);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            // The entity is destroyed once the counter exceeds the duration. A duration of 96
            // destroys it on the 97th step-4 call.
            c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
            if (c.V0 != 0u) {
            c.A0 = c.S0;
            c.RA = 2149316844u;
            DestroyEntity_are(c, m);
            }
            }
            L8:
            c.RA = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }

        /// <summary>
        /// Probes a list of offset pairs around an object and returns one hit bit per pair. A0
        /// points to the halfword pairs, ended by 255, and the low byte of A1 mirrors the x
        /// offsets. The object pointer is read from a fixed address, and a routine loaded from
        /// another fixed address tests each point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckColliderOffsets_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)(object)m;
            // S0 walks the list, S1 collects the hit bits and S2 keeps the mirror flag.
            c.SP = c.SP - 88u;
            mem.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 76u, c.S1);
            c.S1 = 0u;
            mem.WriteU32(c.SP + 80u, c.S2);
            c.S2 = c.A1;
            c.V0 = 255u;
            mem.WriteU32(c.SP + 84u, c.RA);
            goto L2;
            L0:
            Interrupts.Poll(c, m);
            // A nonzero mirror byte adds the x offset to the object's x at +2. Otherwise the
            // offset is subtracted.
            if (c.V0 == 0u) { c.S1 = c.S1 << 1; }
            else {
            c.S1 = c.S1 << 1;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.V0 = mem.ReadU16(c.V0 + 2u);
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 + c.A0;
            goto L1;
            }
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.V1 = mem.ReadU16(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 2u);
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 - c.V1;
            L1:
            c.A0 = c.V0;
            // Coordinates are sign-extended from 16 bits, so they wrap as signed halfwords.
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            c.A2 = c.SP + 16u;
            c.A1 = mem.ReadU16(c.V0 + 6u);
            c.V0 = mem.ReadU16(c.S0);
            c.A3 = 0u;
            // The probe y is the object's y at +6 plus the pair's second halfword.
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14404u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149317040u;
            // The probe routine is called with A2 = SP+16 as its output and A3 = 0. Bit 0 of the
            // first output word means a hit.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) { c.S0 = c.S0 + 2u; }
            else {
            c.S0 = c.S0 + 2u;
            c.S1 = c.S1 | 1u;
            }
            c.V0 = 255u;
            L2:
            c.V1 = (uint)(short)mem.ReadU16(c.S0);
            c.A0 = mem.ReadU16(c.S0);
            if (c.V1 != c.V0) { c.V0 = c.S2 & 255u; goto L0; }
            c.V0 = c.S2 & 255u;
            // Bits are shifted in, so the first pair lands highest. For pairs hit, miss the result
            // is binary 10. Only the last 8 pairs survive the mask.
            c.V0 = c.S1 & 255u;
            c.RA = mem.ReadU32(c.SP + 84u);
            c.S2 = mem.ReadU32(c.SP + 80u);
            c.S1 = mem.ReadU32(c.SP + 76u);
            c.S0 = mem.ReadU32(c.SP + 72u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Child that follows a parent and periodically spawns another entity. Step 0 initializes
        /// and runs the step-1 body in the same call, step 1 runs that body, and steps 2 or more
        /// return at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId13_are(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)(object)m;
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u) { c.V0 = 1u; }
            else {
            c.V0 = 1u;
            if (c.V1 != c.V0) goto L1;
            goto L0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2760u;
            c.RA = 2149317184u;
            InitializeEntity_are(c, m);
            // The parent pointer is at +128. The parent's halfword +38 is saved at +140 for the
            // check at the end.
            c.V0 = mem.ReadU32(c.S0 + 128u);
            c.V0 = mem.ReadU16(c.V0 + 38u);
            mem.WriteU16(c.S0 + 140u, (ushort)c.V0);
            L0:
            c.V0 = mem.ReadU8(c.S0 + 124u);
            c.V1 = c.V0 + 1u;
            c.V0 = (uint)((c.V0 < 5u) ? 1 : 0);
            // The timer byte +124 counts 1–5. At 5 a spawn is tried and the timer reset to 0, so
            // one spawn happens every 6 calls.
            if (c.V0 != 0u) { mem.WriteU8(c.S0 + 124u, (byte)c.V1); }
            else {
            mem.WriteU8(c.S0 + 124u, (byte)c.V1);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149317244u;
            // AllocEntity searches a range whose ends are 6016 bytes apart. A zero result skips
            // the spawn, but the timer is still reset.
            AllocEntity_are(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u) { c.A0 = 2u; }
            else {
            c.A0 = 2u;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 2149317268u;
            // The new entity is made from this one with type 2. It gets 2 at +38, a handler
            // address at +40 and this entity's +48.
            CreateEntityFromEntity_are(c, m);
            c.V0 = 2u;
            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = 2149318656u;
            c.V0 = c.V0 - 8832u;
            mem.WriteU32(c.S1 + 40u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
            }
            mem.WriteU8(c.S0 + 124u, (byte)0);
            }
            // The parent's position at +2/+6 is copied every call.
            c.V0 = mem.ReadU32(c.S0 + 128u);
            c.V1 = mem.ReadU32(c.S0 + 128u);
            c.V0 = mem.ReadU16(c.V0 + 2u);
            mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 6u);
            c.V1 = mem.ReadU32(c.S0 + 128u);
            mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.V1 + 38u);
            c.V0 = mem.ReadU16(c.S0 + 140u);
            // If the parent's +38 no longer matches the value saved at +140, this entity is
            // destroyed.
            if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 2149317364u;
            DestroyEntity_are(c, m);
            }
            L1:
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
