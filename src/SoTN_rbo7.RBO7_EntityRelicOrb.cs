/*
 * Advances one entity by one frame through a step-driven state machine. The entity address arrives
 * in A0, and its 16-bit step at offset 44 selects a handler by reading a code address from a
 * ten-entry table in memory. Each handler edits the entity's fields and a linked chain of records,
 * whose head sits in a pool at 52 bytes per index, using the index stored at offset 100. Arguments
 * and results move through the shared CpuContext registers and PSMemory, and callee-saved
 * registers are spilled to an 80-byte stack frame on entry. Handlers advance by rewriting offset
 * 44, counters at offsets 124, 128, 130 and 134 pace the timed steps, and each loop pass calls
 * Interrupts.Poll.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo7 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO7_EntityRelicOrb(CpuContext c, IMemory memory) {
        // The cast throws InvalidCastException unless the memory passed in is a PSMemory.
        PSMemory m = (PSMemory)memory;
        // Reserves 80 bytes of stack; the saves below occupy offsets 48 to 72 and the rest holds
        // locals such as the rectangle at SP+32 and the cursor halfword at SP+40.
        c.SP = c.SP - 80u;
        m.WriteU32(c.SP + 52u, c.S1);
        // S1 keeps the entity address for the handlers from here down to L23; A0 is reused for
        // call arguments.
        c.S1 = c.A0;
        m.WriteU32(c.SP + 72u, c.RA);
        m.WriteU32(c.SP + 68u, c.S5);
        m.WriteU32(c.SP + 64u, c.S4);
        m.WriteU32(c.SP + 60u, c.S3);
        m.WriteU32(c.SP + 56u, c.S2);
        m.WriteU32(c.SP + 48u, c.S0);
        c.V0 = m.ReadU16(c.S1 + 48u);
        c.V1 = m.ReadU16(c.S1 + 44u);
        // Keeps the low 15 bits of the halfword at offset 48 as an index into per-entry tables,
        // e.g. 32773 gives 5.
        c.S4 = c.V0 & 32767u;
        // A step from 1 to 4 is forced to 5 when the byte at offset 72 is nonzero; step 0 and
        // steps of 5 or more are left as they are.
        if (c.V1 == 0) goto L0;
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0) goto L0;
        c.V0 = m.ReadU8(c.S1 + 72u);
        if (c.V0 == 0) goto L0;
        c.V0 = 5u;
        m.WriteU16(c.S1 + 44u, (ushort)c.V0);
        c.V1 = m.ReadU16(c.S1 + 44u);
        // Steps of 10 or more skip the table and run only the common tail at L19.
        L0:
        c.V0 = (uint)(c.V1 < 10 ? 1 : 0);
        if (c.V0 == 0) goto L19;
        // Each table entry is a 4-byte code address, so step 3 reads the word 12 bytes past the
        // table start.
        c.V0 = c.V1 << 2;
        c.At = 2149122048u | 0u;
        c.At = c.At + c.V0;
        c.V0 = m.ReadU32(c.At + 13704u);
        // Table entries that match a known address continue in this method; any other value is
        // handed to Dispatcher.Call and this method returns right after.
        switch (c.V0) {
            case 0x8019C03C: goto L1;
            case 0x8019C20C: goto L5;
            case 0x8019C26C: goto L6;
            case 0x8019C42C: goto L10;
            case 0x8019C4F4: goto L11;
            case 0x8019C5A4: goto L12;
            case 0x8019C71C: goto L16;
            case 0x8019C87C: goto L19;
            case 0x8019CBEC: goto L24;
            case 0x8019CCD0: goto L25;
            case 0x8019CEAC: goto L27;
            case 0x8019CF84: goto L28;
            case 0x8019D088: goto L31;
            default: break;
        }
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
        return;
        L1:
        c.V0 = c.S4 & 65535u;
        c.At = 2148073472u | 0u;
        c.At = c.At + c.V0;
        c.V0 = m.ReadU8(c.At + 31076u);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) goto L17;
        c.A0 = 2149056512u | 0u;
        c.A0 = c.A0 + 960;
        // S0 is zeroed before the call and used as the slot counter after it, so the call must
        // leave S0 unchanged.
        c.S0 = 0u;
        c.RA = 2149171308u;
        RBO7_InitializeEntity(c, memory);
        c.S5 = 2149187584u | 0u;
        c.S5 = c.S5 + 11436;
        c.V0 = c.S0 << 16;
        // Scans halfword slots at S5+2*S0 for the first zero, stopping after 31 slots; the shift
        // pair sign-extends S0 and doubles it in one step.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, memory);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = m.ReadU16(c.V0);
            if (c.V0 == 0) goto L2;
            c.V0 = c.S0 + 1;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
            if (c.V0 == 0) break;
            c.V0 = c.S0 << 16;
        }
        L2:
        c.V0 = c.S0 << 16;
        // S3 = 31 means no zero slot was found, which ends the setup with step 0 just as a failed
        // allocation does.
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.S3 < 31 ? 1 : 0);
        // Calls a routine whose address is read from memory, with A0 = 4 and A1 = 7; its result is
        // sign-extended to 16 bits into S2.
        c.A0 = 4u;
        if (c.V0 == 0) goto L2a;
        c.V0 = 2147745792u | 0u;
        c.V0 = m.ReadU32(c.V0 - 14408);
        c.A1 = 7u;
        c.RA = 2149171408u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        // A result of -1 counts as failure; any other value is kept as the record index.
        c.V0 = 4294967295u;
        c.V1 = 8388608u;
        if (c.S2 != c.V0) goto L3;
        // On failure the step is reset to 0 and the frame ends without touching the records.
        L2a:
        m.WriteU16(c.S1 + 44, (ushort)0u);
        goto L23;
        L3:
        c.V0 = m.ReadU32(c.S1 + 52);
        m.WriteU32(c.S1 + 100, c.S2);
        m.WriteU16(c.S1 + 140, (ushort)c.S0);
        c.V0 = c.V0 | c.V1;
        m.WriteU32(c.S1 + 52, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 16u;
        m.WriteU16(c.V0, (ushort)c.V1);
        // Picks the 16-byte table entry for the masked index (index 5 gives offset 80) and passes
        // its halfwords at 8 and 10 in A0/A1 with the slot in A2.
        c.V1 = 2147745792u | 0u;
        c.V1 = m.ReadU32(c.V1 - 14256);
        c.V0 = c.S4 << 4;
        c.V0 = c.V0 + c.V1;
        c.A0 = m.ReadU16(c.V0 + 8);
        c.A1 = m.ReadU16(c.V0 + 10);
        c.V0 = 2147745792u | 0u;
        c.V0 = m.ReadU32(c.V0 - 14292);
        c.A2 = c.S3;
        c.RA = 2149171516u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
        // Record address = pool base + 52 * index, built as ((3i << 2) + i) << 2; index 3 gives
        // 156 bytes past the base.
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u | 0u;
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        c.A3 = 0u;
        if (c.A2 == 0) goto L4b;
        // Per-slot values: T1 = slot + 464, T0 and A1 put (slot & 7) * 16 into their high nibble,
        // and A0/V1 add (slot & 24) * 2. Slot 10 gives T1 = 474, T0 = 33, A1 = 47, A0 = 145, V1 =
        // 159.
        c.T3 = 8u;
        c.T2 = 26u;
        c.T1 = c.S0 + 464u;
        c.V1 = c.S0;
        c.V0 = c.V1 & 7u;
        c.V0 = c.V0 << 4;
        c.T0 = c.V0 | 1u;
        c.A1 = c.V0 | 15u;
        c.V1 = c.V1 & 24u;
        c.V1 = c.V1 << 1;
        c.A0 = c.V1 | 129u;
        c.V1 = c.V1 | 143u;
        L3a:
        ZalriVel.Runtime.Interrupts.Poll(c, memory);
        c.V0 = 6u;
        // Only the first record in the chain (A3 = 0) gets the full field setup; every later one
        // only gets 8 at offset 50.
        if (c.A3 == 0) goto L3b;
        m.WriteU16(c.A2 + 50, (ushort)c.T3);
        goto L4;
        L3b:
        m.WriteU16(c.A2 + 26, (ushort)c.T2);
        m.WriteU16(c.A2 + 14, (ushort)c.T1);
        m.WriteU8(c.A2 + 36, (byte)c.T0);
        m.WriteU8(c.A2 + 12, (byte)c.T0);
        m.WriteU8(c.A2 + 48, (byte)c.A1);
        m.WriteU8(c.A2 + 24, (byte)c.A1);
        m.WriteU8(c.A2 + 25, (byte)c.A0);
        m.WriteU8(c.A2 + 13, (byte)c.A0);
        m.WriteU8(c.A2 + 49, (byte)c.V1);
        m.WriteU8(c.A2 + 37, (byte)c.V1);
        m.WriteU16(c.A2 + 50, (ushort)c.V0);
        L4:
        c.V0 = 126u;
        // Every record gets 126 at offset 38; the loop follows the link word at offset 0 until it
        // reads zero.
        m.WriteU16(c.A2 + 38, (ushort)c.V0);
        c.A2 = m.ReadU32(c.A2);
        if (c.A2 == 0) goto L4a;
        c.A3 = c.A3 + 1;
        goto L3a;
        L4a:
        c.A3 = c.A3 + 1;
        L4b:
        c.V0 = 4294934528u;
        m.WriteU16(c.S1 + 4, (ushort)c.V0);
        c.V0 = 16384u;
        m.WriteU32(c.S1 + 12, c.V0);
        c.V0 = 64u;
        m.WriteU16(c.S1 + 144, (ushort)c.V0);
        c.V0 = 4294966784u;
        m.WriteU32(c.S1 + 148, (uint)c.V0);
        goto L19;
        L5:
        c.V0 = m.ReadU32(c.S1 + 12);
        c.V1 = m.ReadU16(c.S1 + 144);
        c.A0 = m.ReadU32(c.S1 + 148);
        c.V1 = c.V1 - 1;
        c.V0 = c.V0 + c.A0;
        m.WriteU16(c.S1 + 144, (ushort)c.V1);
        c.V1 = c.V1 & 65535u;
        m.WriteU32(c.S1 + 12, (uint)c.V0);
        // The counter is reloaded to 64 only when it reaches 0, so each direction lasts exactly 64
        // frames.
        if (c.V1 != 0) goto L5a;
        c.V0 = m.ReadU32(c.S1 + 148);
        c.V1 = 64u;
        m.WriteU16(c.S1 + 144, (ushort)c.V1);
        c.V0 = 0u - c.V0;
        m.WriteU32(c.S1 + 148, (uint)c.V0);
        L5a:
        c.RA = 2149171788u;
        func_801996A0(c, memory);
        // Rewrites 16 into the slot recorded at offset 140 on every frame of this step, so the
        // slot stays taken.
        c.V0 = (uint)(short)m.ReadU16(c.S1 + 140);
        c.V1 = 16u;
        c.V0 = c.V0 << 1;
        c.At = 2149187584u | 0u;
        c.At = c.At + c.V0;
        m.WriteU16(c.At + 11436, (ushort)c.V1);
        goto L19;
        L6:
        c.S0 = c.S4 & 65535u;
        c.A0 = c.S0;
        c.V0 = 2147745792u | 0u;
        c.V0 = m.ReadU32(c.V0 - 14264);
        c.A1 = 8192u;
        c.RA = 2149171848u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
        c.V0 = (uint)(c.S0 < 22u ? 1 : 0);
        c.A0 = c.SP + 32u;
        c.A1 = 0u;
        if (c.V0 != 0) goto L7;
        c.V0 = (uint)(c.S0 < 20u ? 1 : 0);
        if (c.V0 == 0) goto L7;
        c.At = 2148073472u | 0u;
        c.At = c.At + c.S0;
        c.V0 = m.ReadU8(c.At + 31076);
        c.V0 = c.V0 ^ 2;
        c.At = 2148073472u | 0u;
        c.At = c.At + c.S0;
        m.WriteU8(c.At + 31076, (byte)c.V0);
        L7:
        c.A2 = 0u;
        c.A3 = 0u;
        // Sets the 65536 bit in the flags at offset 52 before the records are rebuilt.
        c.V0 = m.ReadU32(c.S1 + 52);
        c.V1 = 65536u;
        c.V0 = c.V0 | c.V1;
        m.WriteU32(c.S1 + 52, c.V0);
        c.V0 = 256u;
        // Builds four halfwords at SP+32 holding 0, 256, 64 and 16 and passes their address in A0
        // to ClearImage, with A1–A3 zero.
        m.WriteU16(c.SP + 34, (ushort)c.V0);
        c.V0 = 64u;
        m.WriteU16(c.SP + 36, (ushort)c.V0);
        c.V0 = 16u;
        m.WriteU16(c.SP + 32, (ushort)0u);
        m.WriteU16(c.SP + 38, (ushort)c.V0);
        c.RA = 2149171964u;
        SoTN_main.ClearImage(c, memory);
        c.A3 = 0u;
        c.T0 = 16u;
        c.A0 = 128u;
        // Walks exactly three records from the head with no zero-link check, so the chain must
        // have at least three.
        c.V1 = m.ReadU32(c.S1 + 100);
        c.A1 = 167u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u | 0u;
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        L8:
        ZalriVel.Runtime.Interrupts.Poll(c, memory);
        c.V0 = 3u;
        // Record 0 gets a fixed set of fields and 8 at offset 50; records 1 and 2 are built at
        // L8a.
        if (c.A3 != 0) goto L8a;
        c.V0 = 6u;
        m.WriteU8(c.A2 + 7, (byte)c.V0);
        c.V0 = 160u;
        m.WriteU16(c.A2 + 10, (ushort)c.V0);
        c.V0 = 240u;
        m.WriteU8(c.A2 + 24, (byte)c.V0);
        c.V0 = 417u;
        m.WriteU16(c.A2 + 14, (ushort)c.V0);
        c.V0 = 510u;
        m.WriteU16(c.A2 + 38, (ushort)c.V0);
        c.V0 = 8u;
        m.WriteU16(c.A2 + 26, (ushort)c.T0);
        m.WriteU16(c.A2 + 8, (ushort)c.T0);
        m.WriteU8(c.A2 + 12, (byte)0u);
        m.WriteU8(c.A2 + 13, (byte)0u);
        m.WriteU8(c.A2 + 25, (byte)c.T0);
        goto L9;
        // Records 1 and 2 get all four corner coordinates set to 128 and 167 and their colour
        // bytes zeroed, then one channel raised to 128: bytes 6/18/30/42 for record 1, bytes
        // 5/17/29/41 for record 2.
        L8a:
        m.WriteU8(c.A2 + 7, (byte)c.V0);
        c.V0 = 1u;
        m.WriteU16(c.A2 + 44, (ushort)c.A0);
        m.WriteU16(c.A2 + 32, (ushort)c.A0);
        m.WriteU16(c.A2 + 20, (ushort)c.A0);
        m.WriteU16(c.A2 + 8, (ushort)c.A0);
        m.WriteU16(c.A2 + 46, (ushort)c.A1);
        m.WriteU16(c.A2 + 34, (ushort)c.A1);
        m.WriteU16(c.A2 + 22, (ushort)c.A1);
        m.WriteU16(c.A2 + 10, (ushort)c.A1);
        m.WriteU8(c.A2 + 40, (byte)0u);
        m.WriteU8(c.A2 + 28, (byte)0u);
        m.WriteU8(c.A2 + 16, (byte)0u);
        m.WriteU8(c.A2 + 4, (byte)0u);
        m.WriteU8(c.A2 + 41, (byte)0u);
        m.WriteU8(c.A2 + 29, (byte)0u);
        m.WriteU8(c.A2 + 17, (byte)0u);
        m.WriteU8(c.A2 + 5, (byte)0u);
        m.WriteU8(c.A2 + 42, (byte)0u);
        m.WriteU8(c.A2 + 30, (byte)0u);
        m.WriteU8(c.A2 + 18, (byte)0u);
        m.WriteU8(c.A2 + 6, (byte)0u);
        if (c.A3 != c.V0) goto L8b;
        m.WriteU8(c.A2 + 42, (byte)c.A0);
        m.WriteU8(c.A2 + 30, (byte)c.A0);
        m.WriteU8(c.A2 + 18, (byte)c.A0);
        m.WriteU8(c.A2 + 6, (byte)c.A0);
        goto L8c;
        L8b:
        m.WriteU8(c.A2 + 41, (byte)c.A0);
        m.WriteU8(c.A2 + 29, (byte)c.A0);
        m.WriteU8(c.A2 + 17, (byte)c.A0);
        m.WriteU8(c.A2 + 5, (byte)c.A0);
        L8c:
        c.V0 = 509u;
        m.WriteU16(c.A2 + 38, (ushort)c.V0);
        c.V0 = 17u;
        L9:
        m.WriteU16(c.A2 + 50, (ushort)c.V0);
        c.A2 = m.ReadU32(c.A2);
        // The count, not the link, ends this loop: A3 runs 0, 1, 2.
        c.A3 = c.A3 + 1;
        c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        if (c.V0 != 0) goto L8;
        // Advances the step by one through L15 once all three records are built.
        c.V0 = m.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto L15;
        L10:
        c.S0 = 0u;
        // S3 points to a scratch buffer that the next loop clears and the text is drawn into.
        c.S3 = 2148007936u | 0u;
        c.S3 = c.S3 - 4124;
        c.V0 = c.S3;
        c.A0 = 2149056512u;
        c.A0 = m.ReadU32(c.A0 + 4252);
        // Counting A3 from 3071 down past zero clears 3072 bytes, one per pass.
        c.A3 = 3071u;
        m.WriteU16(c.SP + 40, (ushort)0u);
        L10a:
        ZalriVel.Runtime.Interrupts.Poll(c, memory);
        m.WriteU8(c.V0, (byte)0u);
        c.A3 = c.A3 - 1;
        if ((int)c.A3 < 0) goto L10b;
        c.V0 = c.V0 + 1;
        goto L10a;
        L10b:
        c.V0 = c.V0 + 1;
        m.WriteU16(c.SP + 40, (ushort)0u);
        c.S2 = c.S4 << 4;
        L10c:
        ZalriVel.Runtime.Interrupts.Poll(c, memory);
        // Renders the string at A0 byte by byte: each nonzero byte goes to RBO7_BlitChar, which
        // returns the next string position in V0, and the cursor at SP+40 is passed by address.
        c.V0 = m.ReadU8(c.A0);
        c.A1 = c.SP + 40u;
        if (c.V0 != 0) goto L10d;
        // At the first zero byte S0 becomes 1 and drawing moves on to a second string, whose
        // address is the first word of the 16-byte table entry for this index; the next zero byte
        // ends the text.
        if (c.S0 != 0) goto L10e;
        c.S0 = 1;
        c.V0 = 2147745792u | 0u;
        c.V0 = m.ReadU32(c.V0 - 14256);
        c.V0 = c.S2 + c.V0;
        c.A0 = m.ReadU32(c.V0);
        goto L10c;
        L10d:
        c.A2 = c.S3;
        // Draws into the buffer at S3 with a line width of 192 in A3.
        c.A3 = 192u;
        c.RA = 2149172388u;
        RBO7_BlitChar(c, memory);
        c.A0 = c.V0;
        goto L10c;
        L10e:
        c.A0 = c.S3;
        c.A1 = 0u;
        c.A2 = 0u;
        c.A3 = 0u;
        c.V0 = 256u;
        m.WriteU32(c.SP + 16, c.V0);
        c.V0 = 384u;
        m.WriteU32(c.SP + 20, c.V0);
        c.V0 = 16u;
        m.WriteU32(c.SP + 24, c.V0);
        c.RA = 2149172440u;
        // Stack arguments at SP+16..24 carry 256, 384 and 16 for LoadTPage; A0 is the buffer and
        // A1–A3 are zero.
        SoTN_main.LoadTPage(c, memory);
        c.V0 = m.ReadU16(c.S1 + 44);
        // Resets the frame counter at 124 and keeps the final cursor at 126 for the step at L16.
        m.WriteU16(c.S1 + 124, (ushort)0u);
        c.V1 = m.ReadU16(c.SP + 40);
        c.V0 = c.V0 + 1;
        m.WriteU16(c.S1 + 126, (ushort)c.V1);
        m.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L19;
        L11:
        c.V1 = m.ReadU32(c.S1 + 100);
        c.A3 = 0u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u | 0u;
        c.At = c.At + c.V0;
        // Loads the head's link word, so the two records after the head are the ones moved.
        c.A2 = m.ReadU32(c.At + 28652);
        L11a:
        ZalriVel.Runtime.Interrupts.Poll(c, memory);
        // The first record's corners open horizontally by 3 each side, with its vertical edges
        // moving by -4 and +2; the second uses -2 and +4 and moves the other pair of x corners.
        if (c.A3 != 0) goto L11b;
        c.A0 = m.ReadU16(c.A2 + 22);
        c.A1 = m.ReadU16(c.A2 + 46);
        c.V0 = m.ReadU16(c.A2 + 32);
        c.V1 = m.ReadU16(c.A2 + 44);
        c.A0 = c.A0 - 4;
        c.A1 = c.A1 + 2;
        c.V0 = c.V0 - 3;
        c.V1 = c.V1 + 3;
        m.WriteU16(c.A2 + 32, (ushort)c.V0);
        m.WriteU16(c.A2 + 44, (ushort)c.V1);
        goto L11c;
        L11b:
        c.A0 = m.ReadU16(c.A2 + 22);
        c.A1 = m.ReadU16(c.A2 + 46);
        c.V0 = m.ReadU16(c.A2 + 8);
        c.V1 = m.ReadU16(c.A2 + 20);
        c.A0 = c.A0 - 2;
        c.A1 = c.A1 + 4;
        c.V0 = c.V0 - 3;
        c.V1 = c.V1 + 3;
        m.WriteU16(c.A2 + 8, (ushort)c.V0);
        m.WriteU16(c.A2 + 20, (ushort)c.V1);
        L11c:
        m.WriteU16(c.A2 + 22, (ushort)c.A0);
        // Each new vertical value is written to two corners so the shape's edges stay straight.
        m.WriteU16(c.A2 + 10, (ushort)c.A0);
        m.WriteU16(c.A2 + 46, (ushort)c.A1);
        m.WriteU16(c.A2 + 34, (ushort)c.A1);
        c.A2 = m.ReadU32(c.A2);
        c.A3 = c.A3 + 1;
        // Two records per frame; L14 then counts the frames.
        c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
        if (c.V0 != 0) goto L11a;
        goto L14;
        L12:
        c.A3 = 0u;
        // A1 is the frame counter at 124, which L14 keeps in 0–7 for this step.
        c.A2 = 2454257664u;
        c.A1 = m.ReadU16(c.S1 + 124);
        c.A2 = c.A2 | 9363;
        c.V0 = c.A1 + 1;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        // A0 = 120 * counter, built as ((counter << 4) - counter) << 3; counter 2 gives 240.
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        long product0 = (long)(int)c.A0 * (long)(int)c.A2;
        c.LO = (uint)product0;
        c.HI = (uint)(product0 >> 32);
        c.V0 = 128u;
        // V1 = 12 * (counter + 1), so T1 = 128 - V1 and T0 = 128 + V1; counter 2 gives 92 and 164.
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 128u;
        c.V1 = m.ReadU32(c.S1 + 100);
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u | 0u;
        c.At = c.At + c.V0;
        c.A2 = m.ReadU32(c.At + 28652);
        // The upper product word plus A0, shifted right by 2, minus the sign bit of A0 gives the
        // value used below as the horizontal offset.
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        L12a:
        ZalriVel.Runtime.Interrupts.Poll(c, memory);
        c.V0 = c.A0 + 104u;
        // Three records after the head are updated: the first takes its y values from the halfword
        // tables at 4272 and 4256, the others from 4288 and 4304, indexed by 2 * counter and each
        // offset by 167.
        if (c.A3 != 0) goto L12b;
        m.WriteU16(c.A2 + 32, (ushort)c.V0);
        c.V0 = 152u;
        c.V0 = c.V0 - c.A0;
        m.WriteU16(c.A2 + 20, (ushort)c.T1);
        m.WriteU16(c.A2 + 8, (ushort)c.T0);
        m.WriteU16(c.A2 + 44, (ushort)c.V0);
        c.At = 2149056512u | 0u;
        c.At = c.At + c.A1;
        c.V0 = m.ReadU16(c.At + 4272);
        c.V0 = c.V0 + 167;
        m.WriteU16(c.A2 + 22, (ushort)c.V0);
        m.WriteU16(c.A2 + 10, (ushort)c.V0);
        c.V0 = m.ReadU8(c.A2 + 42);
        c.At = 2149056512u | 0u;
        c.At = c.At + c.A1;
        c.V1 = m.ReadU16(c.At + 4256);
        // Lowers one colour channel by 16 per frame, bytes 42/30 on the first record and 17/5 on
        // the others.
        c.V0 = c.V0 - 16;
        c.V1 = c.V1 + 167;
        m.WriteU8(c.A2 + 42, (byte)c.V0);
        m.WriteU8(c.A2 + 30, (byte)c.V0);
        goto L13;
        L12b:
        m.WriteU16(c.A2 + 8, (ushort)c.V0);
        c.V0 = 152u;
        c.V0 = c.V0 - c.A0;
        m.WriteU16(c.A2 + 20, (ushort)c.V0);
        m.WriteU16(c.A2 + 44, (ushort)c.T1);
        m.WriteU16(c.A2 + 32, (ushort)c.T0);
        c.At = 2149056512u | 0u;
        c.At = c.At + c.A1;
        c.V0 = m.ReadU16(c.At + 4288);
        c.V0 = c.V0 + 167;
        m.WriteU16(c.A2 + 22, (ushort)c.V0);
        m.WriteU16(c.A2 + 10, (ushort)c.V0);
        c.V0 = m.ReadU8(c.A2 + 17);
        c.At = 2149056512u | 0u;
        c.At = c.At + c.A1;
        c.V1 = m.ReadU16(c.At + 4304);
        c.V0 = c.V0 - 16;
        c.V1 = c.V1 + 167;
        m.WriteU8(c.A2 + 17, (byte)c.V0);
        m.WriteU8(c.A2 + 5, (byte)c.V0);
        L13:
        m.WriteU16(c.A2 + 46, (ushort)c.V1);
        m.WriteU16(c.A2 + 34, (ushort)c.V1);
        c.A2 = m.ReadU32(c.A2);
        c.A3 = c.A3 + 1;
        c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
        if (c.V0 != 0) goto L12a;
        L14:
        c.V0 = m.ReadU16(c.S1 + 124);
        // After the eighth frame the counter returns to 0 and the step advances, so this step and
        // the one at L11 each last 8 frames.
        c.V1 = 8u;
        c.V0 = c.V0 + 1;
        m.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = c.V0 & 65535u;
        if (c.V0 != c.V1) goto L19;
        c.V0 = m.ReadU16(c.S1 + 44);
        m.WriteU16(c.S1 + 124, (ushort)0u);
        c.V0 = c.V0 + 1;
        L15:
        m.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L19;
        L16:
        c.V1 = m.ReadU32(c.S1 + 100);
        // Uses the head record itself: clears its offset 50 and places its x at 128 minus the text
        // cursor saved at offset 126.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u | 0u;
        c.V1 = c.V1 + 28652;
        c.A2 = c.V0 + c.V1;
        c.V1 = m.ReadU16(c.S1 + 126);
        c.V0 = 128u;
        m.WriteU16(c.A2 + 50, (ushort)0u);
        c.V0 = c.V0 - c.V1;
        m.WriteU16(c.A2 + 8, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S1 + 124);
        c.V0 = c.V0 + 1;
        m.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S1 + 124);
        // Counts frames at 124 and, on the frame the count reaches 97, falls into L17.
        c.V0 = (uint)(c.V0 < 97u ? 1 : 0);
        if (c.V0 != 0) goto L19;
        L17:
        c.A0 = c.S1;
        // Passes the entity in A0 to a routine at a fixed address and ends the frame.
        c.RA = 2149173124u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 2149159660u);
        goto L23;
        L18:
        ZalriVel.Runtime.Interrupts.Poll(c, memory);
        // Sets up a record found free at L19a: fixed texture fields, a 12-unit square centred on
        // the entity position at offsets 2 and 6 plus table offsets, all colour bytes at 128, and
        // 55 at offset 50 to mark it busy.
        c.V0 = 26u;
        m.WriteU16(c.A2 + 26, (ushort)c.V0);
        c.V0 = 433u;
        m.WriteU16(c.A2 + 14, (ushort)c.V0);
        c.V0 = 16u;
        m.WriteU8(c.A2 + 48, (byte)c.V0);
        m.WriteU8(c.A2 + 24, (byte)c.V0);
        c.V0 = 80u;
        m.WriteU8(c.A2 + 25, (byte)c.V0);
        m.WriteU8(c.A2 + 13, (byte)c.V0);
        c.V0 = 96u;
        m.WriteU8(c.A2 + 36, (byte)0u);
        m.WriteU8(c.A2 + 12, (byte)0u);
        m.WriteU8(c.A2 + 49, (byte)c.V0);
        m.WriteU8(c.A2 + 37, (byte)c.V0);
        c.V1 = m.ReadU16(c.S1 + 130);
        c.S0 = m.ReadU16(c.S1 + 2);
        // The offset tables at 4320 and 4336 are indexed by (counter at 130 & 7) * 2, so
        // successive records cycle through eight positions.
        c.V1 = c.V1 & 7u;
        c.V1 = c.V1 << 1;
        c.At = 2149056512u | 0u;
        c.At = c.At + c.V1;
        c.V0 = m.ReadU16(c.At + 4320);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 6;
        c.V0 = c.V0 + 6;
        m.WriteU16(c.A2 + 32, (ushort)c.A0);
        m.WriteU16(c.A2 + 8, (ushort)c.A0);
        m.WriteU16(c.A2 + 44, (ushort)c.V0);
        m.WriteU16(c.A2 + 20, (ushort)c.V0);
        c.S0 = m.ReadU16(c.S1 + 6);
        c.At = 2149056512u | 0u;
        c.At = c.At + c.V1;
        c.V1 = m.ReadU16(c.At + 4336);
        c.V0 = 128u;
        m.WriteU8(c.A2 + 40, (byte)c.V0);
        m.WriteU8(c.A2 + 28, (byte)c.V0);
        m.WriteU8(c.A2 + 16, (byte)c.V0);
        m.WriteU8(c.A2 + 4, (byte)c.V0);
        m.WriteU8(c.A2 + 41, (byte)c.V0);
        m.WriteU8(c.A2 + 29, (byte)c.V0);
        m.WriteU8(c.A2 + 17, (byte)c.V0);
        m.WriteU8(c.A2 + 5, (byte)c.V0);
        m.WriteU8(c.A2 + 42, (byte)c.V0);
        m.WriteU8(c.A2 + 30, (byte)c.V0);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6;
        c.V1 = c.V1 + 6;
        m.WriteU16(c.A2 + 22, (ushort)c.A0);
        m.WriteU16(c.A2 + 10, (ushort)c.A0);
        m.WriteU16(c.A2 + 46, (ushort)c.V1);
        m.WriteU16(c.A2 + 34, (ushort)c.V1);
        m.WriteU8(c.A2 + 18, (byte)c.V0);
        m.WriteU8(c.A2 + 6, (byte)c.V0);
        c.V0 = 127u;
        m.WriteU16(c.A2 + 38, (ushort)c.V0);
        c.V0 = 55u;
        m.WriteU8(c.A2 + 19, (byte)0u);
        m.WriteU16(c.A2 + 50, (ushort)c.V0);
        goto L20;
        L19:
        c.V0 = m.ReadU16(c.S1 + 44);
        // The blink call and the record spawning below run only while the step is below 2; later
        // steps only animate existing records at L22.
        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
        if (c.V0 == 0) goto L22;
        c.A1 = 2147745792u | 0u;
        c.A1 = m.ReadU16(c.A1 - 13928);
        c.A0 = c.S1;
        c.RA = 2149173408u;
        RBO7_BlinkItem(c, memory);
        c.V0 = m.ReadU32(c.S1 + 100);
        // Three link reads from the head skip the three records the earlier steps use.
        c.A3 = 2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u | 0u;
        c.V0 = c.V0 + 28652;
        c.A2 = c.V1 + c.V0;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, memory);
            c.A2 = m.ReadU32(c.A2);
            c.A3 = c.A3 - 1;
        } while ((int)c.A3 >= 0);
        // The countdown at 128 is decremented while nonzero, and a new record is started only once
        // it is 0. With the reload to 4 at L20, that is one start every fifth frame.
        c.V0 = m.ReadU16(c.S1 + 128);
        c.A3 = 0u;
        if (c.V0 != 0) goto L21;
        c.V1 = 8u;
        L19a:
        ZalriVel.Runtime.Interrupts.Poll(c, memory);
        // Checks up to four records for 8 at offset 50; the first match is set up at L18, and if
        // none matches L20 still runs.
        c.V0 = m.ReadU16(c.A2 + 50);
        c.A3 = c.A3 + 1;
        if (c.V0 == c.V1) goto L18;
        c.A2 = m.ReadU32(c.A2);
        c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
        if (c.V0 != 0) goto L19a;
        L20:
        c.V0 = m.ReadU16(c.S1 + 130);
        // Reloads the countdown to 4 and advances the position counter at 130.
        c.V1 = 4u;
        m.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        m.WriteU16(c.S1 + 130, (ushort)c.V0);
        goto L22;
        L21:
        c.V0 = m.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        m.WriteU16(c.S1 + 128, (ushort)c.V0);
        L22:
        c.V0 = m.ReadU32(c.S1 + 100);
        // Skips the same three records, then animates every remaining record until a zero link.
        c.A3 = 2u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u | 0u;
        c.V0 = c.V0 + 28652;
        c.A2 = c.V1 + c.V0;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, memory);
            c.A2 = m.ReadU32(c.A2);
            c.A3 = c.A3 - 1;
        } while ((int)c.A3 >= 0);
        c.A3 = 8u;
        if (c.A2 == 0) goto L23;
        L22a:
        ZalriVel.Runtime.Interrupts.Poll(c, memory);
        c.V0 = m.ReadU16(c.A2 + 50);
        // Records holding 8 at offset 50 are free and are skipped.
        if (c.V0 == c.A3) goto L22d;
        c.V0 = m.ReadU8(c.A2 + 19);
        c.V0 = c.V0 & 3;
        // The low two bits of the age byte at 19 choose which corners move: nonzero moves y
        // corners by 1, zero narrows x and y by 1 and 2.
        if (c.V0 == 0) goto L22b;
        c.V1 = m.ReadU16(c.A2 + 22);
        c.A0 = m.ReadU16(c.A2 + 46);
        c.V0 = c.V1 - 1;
        m.WriteU16(c.A2 + 22, (ushort)c.V0);
        c.V0 = c.A0 - 1;
        m.WriteU16(c.A2 + 10, (ushort)c.V1);
        m.WriteU16(c.A2 + 46, (ushort)c.V0);
        m.WriteU16(c.A2 + 34, (ushort)c.A0);
        goto L22c;
        L22b:
        c.V0 = m.ReadU16(c.A2 + 46);
        c.V1 = m.ReadU16(c.A2 + 32);
        c.A0 = m.ReadU16(c.A2 + 44);
        c.V0 = c.V0 - 2;
        m.WriteU16(c.A2 + 46, (ushort)c.V0);
        m.WriteU16(c.A2 + 34, (ushort)c.V0);
        c.V0 = c.V1 + 1;
        m.WriteU16(c.A2 + 32, (ushort)c.V0);
        c.V0 = c.A0 - 1;
        m.WriteU16(c.A2 + 8, (ushort)c.V1);
        m.WriteU16(c.A2 + 44, (ushort)c.V0);
        m.WriteU16(c.A2 + 20, (ushort)c.A0);
        L22c:
        c.V1 = m.ReadU8(c.A2 + 40);
        c.A0 = m.ReadU8(c.A2 + 41);
        c.V0 = m.ReadU8(c.A2 + 19);
        // Each frame every colour channel drops by 6 and the age byte at 19 grows by 1.
        c.V1 = c.V1 - 6;
        c.V0 = c.V0 + 1;
        m.WriteU8(c.A2 + 19, (byte)c.V0);
        c.V0 = m.ReadU8(c.A2 + 42);
        c.A1 = m.ReadU8(c.A2 + 19);
        c.A0 = c.A0 - 6;
        m.WriteU8(c.A2 + 40, (byte)c.V1);
        m.WriteU8(c.A2 + 28, (byte)c.V1);
        m.WriteU8(c.A2 + 16, (byte)c.V1);
        m.WriteU8(c.A2 + 4, (byte)c.V1);
        m.WriteU8(c.A2 + 41, (byte)c.A0);
        m.WriteU8(c.A2 + 29, (byte)c.A0);
        m.WriteU8(c.A2 + 17, (byte)c.A0);
        m.WriteU8(c.A2 + 5, (byte)c.A0);
        c.V0 = c.V0 - 6;
        c.A1 = (uint)(c.A1 < 17 ? 1 : 0);
        m.WriteU8(c.A2 + 42, (byte)c.V0);
        m.WriteU8(c.A2 + 30, (byte)c.V0);
        m.WriteU8(c.A2 + 18, (byte)c.V0);
        m.WriteU8(c.A2 + 6, (byte)c.V0);
        // At age 17 the record is marked free again with 8; starting from 128, the channels end at
        // 128 - 6*17 = 26.
        if (c.A1 != 0) goto L22d;
        m.WriteU16(c.A2 + 50, (ushort)c.A3);
        L22d:
        c.A2 = m.ReadU32(c.A2);
        if (c.A2 != 0) goto L22a;
        L23:
        c.RA = m.ReadU32(c.SP + 72);
        // Reloads RA and S0–S5 from the slots saved on entry and releases the 80-byte frame.
        c.S5 = m.ReadU32(c.SP + 68);
        c.S4 = m.ReadU32(c.SP + 64);
        c.S3 = m.ReadU32(c.SP + 60);
        c.S2 = m.ReadU32(c.SP + 56);
        c.S1 = m.ReadU32(c.SP + 52);
        c.S0 = m.ReadU32(c.SP + 48);
        c.SP = c.SP + 80;
        return;
        L24:
        c.A0 = 2149056512u | 0u;
        // From here on S0, not S1, holds the entity address for every handler down to L32.
        c.A0 = c.A0 + 960;
        c.RA = 2149174268u;
        RBO7_InitializeEntity(c, memory);
        c.V1 = 65536u;
        // Sets the 65536 bit and toggles the 134217728 bit in the flags at offset 52.
        c.V0 = m.ReadU32(c.S0 + 52);
        c.A0 = m.ReadU16(c.S0 + 48);
        c.V0 = c.V0 | c.V1;
        c.V1 = 134217728u;
        c.V0 = c.V0 ^ c.V1;
        m.WriteU32(c.S0 + 52, c.V0);
        // A zero at offset 48 is replaced by 96; L31 reads it as the frame limit.
        if (c.A0 != 0) goto L24a;
        c.V0 = 96u;
        m.WriteU16(c.S0 + 48, (ushort)c.V0);
        L24a:
        c.A0 = 4u;
        // Same allocation routine as above but with A1 = 3; a -1 result resets the step to 0 and
        // ends the frame.
        c.V0 = 2147745792u | 0u;
        c.V0 = m.ReadU32(c.V0 - 14408);
        c.A1 = 3u;
        c.RA = 2149174332u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A0 != c.V0) goto L24b;
        c.V0 = c.A0 << 1;
        m.WriteU16(c.S0 + 44, (ushort)0u);
        goto L32;
        L24b:
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u | 0u;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        c.V0 = m.ReadU32(c.S0 + 52);
        c.V1 = 8388608u;
        // Stores the record index, sets the 8388608 bit, and marks every record in the chain free
        // with 8 at offset 50.
        m.WriteU32(c.S0 + 100, c.A0);
        c.V0 = c.V0 | c.V1;
        m.WriteU32(c.S0 + 52, c.V0);
        if (c.A1 == 0) goto L24d;
        c.V0 = 8u;
        L24c:
        ZalriVel.Runtime.Interrupts.Poll(c, memory);
        m.WriteU16(c.A1 + 50, (ushort)c.V0);
        c.A1 = m.ReadU32(c.A1);
        if (c.A1 != 0) goto L24c;
        L24d:
        c.A0 = m.ReadU32(c.S0 + 124);
        // The pointer at offset 124 starts with two bytes copied to 128 and 130; the pointer is
        // then moved past them to the text that follows.
        c.V0 = m.ReadU8(c.A0);
        m.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = m.ReadU32(c.S0 + 124);
        c.V1 = m.ReadU8(c.A0 + 1);
        c.V0 = c.V0 + 2;
        m.WriteU32(c.S0 + 124, (uint)c.V0);
        m.WriteU16(c.S0 + 130, (ushort)c.V1);
        goto L32;
        L25:
        c.A0 = c.SP + 32u;
        // Clears a rectangle of 0, 384, 64 and the height at offset 130 before the records are
        // laid out.
        c.A1 = 0u;
        c.A2 = 0u;
        c.V0 = 384u;
        m.WriteU16(c.SP + 34, (ushort)c.V0);
        c.V0 = 64u;
        m.WriteU16(c.SP + 32, (ushort)0u);
        m.WriteU16(c.SP + 36, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S0 + 130);
        c.A3 = 0u;
        m.WriteU16(c.SP + 38, (ushort)c.V0);
        c.RA = 2149174528u;
        SoTN_main.ClearImage(c, memory);
        c.V1 = m.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u | 0u;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        c.A2 = 0u;
        if (c.A1 == 0) goto L26b;
        c.A0 = 128u;
        L25a:
        ZalriVel.Runtime.Interrupts.Poll(c, memory);
        c.V0 = 3u;
        // The head record is centred on the entity position: x = pos2 - width/2 and y = pos6 -
        // height/2, with the width and height low bytes at 24 and 25.
        if (c.A2 != 0) goto L25b;
        c.V0 = 6u;
        m.WriteU8(c.A1 + 7, (byte)c.V0);
        c.V0 = 16u;
        m.WriteU16(c.A1 + 26, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S0 + 128);
        c.V1 = m.ReadU16(c.S0 + 2);
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 - c.V0;
        m.WriteU16(c.A1 + 8, (ushort)c.V1);
        c.V0 = m.ReadU16(c.S0 + 130);
        c.V1 = m.ReadU16(c.S0 + 6);
        m.WriteU8(c.A1 + 12, (byte)0u);
        m.WriteU8(c.A1 + 13, (byte)c.A0);
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 - c.V0;
        m.WriteU16(c.A1 + 10, (ushort)c.V1);
        c.V0 = m.ReadU8(c.S0 + 128);
        m.WriteU8(c.A1 + 24, (byte)c.V0);
        c.V1 = m.ReadU8(c.S0 + 130);
        c.V0 = 417u;
        m.WriteU16(c.A1 + 14, (ushort)c.V0);
        c.V0 = 509u;
        m.WriteU16(c.A1 + 38, (ushort)c.V0);
        c.V0 = 8u;
        m.WriteU16(c.A1 + 50, (ushort)c.V0);
        m.WriteU8(c.A1 + 25, (byte)c.V1);
        goto L26;
        L25b:
        m.WriteU8(c.A1 + 7, (byte)c.V0);
        // Other records span x from pos2 - width/2 - 4 to pos2 + width/2 + 4; width 64 at x 128
        // gives 92 to 164.
        c.V1 = m.ReadU16(c.S0 + 128);
        c.V0 = m.ReadU16(c.S0 + 2);
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 - 4;
        m.WriteU16(c.A1 + 32, (ushort)c.V0);
        m.WriteU16(c.A1 + 8, (ushort)c.V0);
        c.V1 = m.ReadU16(c.S0 + 128);
        c.V0 = m.ReadU16(c.S0 + 2);
        m.WriteU8(c.A1 + 40, (byte)0u);
        m.WriteU8(c.A1 + 28, (byte)0u);
        m.WriteU8(c.A1 + 16, (byte)0u);
        m.WriteU8(c.A1 + 4, (byte)0u);
        m.WriteU8(c.A1 + 41, (byte)0u);
        m.WriteU8(c.A1 + 29, (byte)0u);
        m.WriteU8(c.A1 + 17, (byte)0u);
        m.WriteU8(c.A1 + 5, (byte)0u);
        m.WriteU8(c.A1 + 42, (byte)0u);
        m.WriteU8(c.A1 + 30, (byte)0u);
        m.WriteU8(c.A1 + 18, (byte)0u);
        m.WriteU8(c.A1 + 6, (byte)0u);
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 4;
        m.WriteU16(c.A1 + 44, (ushort)c.V0);
        m.WriteU16(c.A1 + 20, (ushort)c.V0);
        c.V0 = 1u;
        // Record 1 sits at y = pos6 - height/2 - 4 with bytes 6/18/30/42 at 128; every later
        // record sits at pos6 + height/2 + 4 with bytes 5/17/29/41 at 128.
        if (c.A2 != c.V0) goto L25c;
        c.V1 = m.ReadU16(c.S0 + 130);
        c.V0 = m.ReadU16(c.S0 + 6);
        m.WriteU8(c.A1 + 42, (byte)c.A0);
        m.WriteU8(c.A1 + 30, (byte)c.A0);
        m.WriteU8(c.A1 + 18, (byte)c.A0);
        m.WriteU8(c.A1 + 6, (byte)c.A0);
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 - 4;
        goto L25d;
        L25c:
        c.V1 = m.ReadU16(c.S0 + 130);
        c.V0 = m.ReadU16(c.S0 + 6);
        m.WriteU8(c.A1 + 41, (byte)c.A0);
        m.WriteU8(c.A1 + 29, (byte)c.A0);
        m.WriteU8(c.A1 + 17, (byte)c.A0);
        m.WriteU8(c.A1 + 5, (byte)c.A0);
        c.V1 = c.V1 >> 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 4;
        L25d:
        m.WriteU16(c.A1 + 46, (ushort)c.V0);
        m.WriteU16(c.A1 + 34, (ushort)c.V0);
        m.WriteU16(c.A1 + 22, (ushort)c.V0);
        m.WriteU16(c.A1 + 10, (ushort)c.V0);
        // All records except the head get 508 at 38 and 17 at 50.
        c.V0 = 508u;
        m.WriteU16(c.A1 + 38, (ushort)c.V0);
        c.V0 = 17u;
        m.WriteU16(c.A1 + 50, (ushort)c.V0);
        L26:
        c.A1 = m.ReadU32(c.A1);
        // Follows links until zero, then advances the step by one.
        if (c.A1 == 0) goto L26a;
        c.A2 = c.A2 + 1;
        goto L25a;
        L26a:
        c.A2 = c.A2 + 1;
        L26b:
        c.V0 = m.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        goto L30;
        L27:
        c.V0 = m.ReadU16(c.S0 + 128);
        // Clears (width/2) * height bytes of the buffer at S2, e.g. 32 * 16 = 512; a product of
        // zero or less clears nothing.
        c.V1 = m.ReadU16(c.S0 + 130);
        c.V0 = c.V0 >> 1;
        long product1 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product1;
        c.HI = (uint)(product1 >> 32);
        c.S2 = 2148007936u | 0u;
        c.S2 = c.S2 - 4124;
        c.S1 = c.S2;
        c.A0 = m.ReadU32(c.S0 + 124);
        c.A2 = 0u;
        c.V0 = c.LO;
        m.WriteU16(c.SP + 40, (ushort)0u);
        if ((int)c.V0 <= 0) goto L27b;
        L27a:
        ZalriVel.Runtime.Interrupts.Poll(c, memory);
        m.WriteU8(c.S1, (byte)0u);
        c.V0 = m.ReadU16(c.S0 + 128);
        c.V1 = m.ReadU16(c.S0 + 130);
        c.V0 = c.V0 >> 1;
        long product2 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product2;
        c.HI = (uint)(product2 >> 32);
        c.A2 = c.A2 + 1;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
        if (c.V0 == 0) goto L27a1;
        c.S1 = c.S1 + 1;
        goto L27a;
        L27a1:
        c.S1 = c.S2;
        L27b:
        c.S3 = 1u;
        // Text codes: 0 ends the text, 1 starts a new row, and any other byte is drawn by
        // RBO7_BlitChar with row width width/2.
        L27c:
        ZalriVel.Runtime.Interrupts.Poll(c, memory);
        c.V0 = m.ReadU8(c.A0);
        c.A1 = 0u;
        if (c.V0 == 0) goto L27e;
        c.A1 = c.SP + 40u;
        // A new row resets the cursor at SP+40 and moves S1 to the buffer start plus width * 8;
        // width 64 starts row two at byte 512.
        if (c.V0 != c.S3) goto L27d;
        c.V0 = m.ReadU16(c.S0 + 128);
        c.A0 = c.A0 + 1;
        m.WriteU16(c.SP + 40, (ushort)0u);
        c.V0 = c.V0 << 3;
        c.S1 = c.S2 + c.V0;
        goto L27c;
        L27d:
        c.A3 = m.ReadU16(c.S0 + 128);
        c.A2 = c.S1;
        c.A3 = c.A3 >> 1;
        c.RA = 2149175116u;
        RBO7_BlitChar(c, memory);
        c.A0 = c.V0;
        goto L27c;
        L27e:
        c.A0 = c.S2;
        // Uploads the buffer with LoadTPage, passing 384, the width and the height as stack
        // arguments.
        c.V0 = 384u;
        m.WriteU32(c.SP + 16, c.V0);
        c.V0 = m.ReadU16(c.S0 + 128);
        c.A2 = 0u;
        m.WriteU32(c.SP + 20, c.V0);
        c.V0 = m.ReadU16(c.S0 + 130);
        c.A3 = 0u;
        m.WriteU32(c.SP + 24, c.V0);
        c.RA = 2149175164u;
        SoTN_main.LoadTPage(c, memory);
        goto L29;
        L28:
        c.V0 = m.ReadU16(c.S0 + 134);
        // The frame counter at 134 grows each frame; the head's link gives the first record to
        // move.
        c.V1 = m.ReadU32(c.S0 + 100);
        c.V0 = c.V0 + 1;
        m.WriteU16(c.S0 + 134, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u | 0u;
        c.At = c.At + c.V0;
        c.A1 = m.ReadU32(c.At + 28652);
        c.A2 = 0u;
        if (c.A1 == 0) goto L28d;
        L28a:
        ZalriVel.Runtime.Interrupts.Poll(c, memory);
        if (c.A2 != 0) goto L28b;
        c.V0 = m.ReadU16(c.S0 + 130);
        c.V1 = m.ReadU16(c.S0 + 134);
        c.V0 = c.V0 + 8;
        long product3 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product3;
        c.HI = (uint)(product3 >> 32);
        c.V0 = c.LO;
        // Adding 7 before the shift makes the division by 8 round toward zero for negative
        // products.
        if ((int)c.V0 < 0) c.V0 = c.V0 + 7;
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V1 = m.ReadU16(c.A1 + 10);
        c.A0 = m.ReadU8(c.A1 + 18);
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 - 16;
        m.WriteU16(c.A1 + 46, (ushort)c.V1);
        m.WriteU16(c.A1 + 34, (ushort)c.V1);
        m.WriteU8(c.A1 + 18, (byte)c.A0);
        m.WriteU8(c.A1 + 6, (byte)c.A0);
        goto L28c;
        L28b:
        c.V0 = m.ReadU16(c.S0 + 130);
        c.V1 = m.ReadU16(c.S0 + 134);
        c.V0 = c.V0 + 8;
        long product4 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)product4;
        c.HI = (uint)(product4 >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 < 0) c.V0 = c.V0 + 7;
        c.V0 = (uint)((int)c.V0 >> 3);
        // The first record's lower edge moves down by (height + 8) * counter / 8 from its top,
        // while every other record's upper edge moves up by the same amount from its bottom;
        // height 16 at counter 4 gives 12. Both also dim one channel by 16.
        c.V1 = m.ReadU16(c.A1 + 34);
        c.A0 = m.ReadU8(c.A1 + 41);
        c.V1 = c.V1 - c.V0;
        c.A0 = c.A0 - 16;
        m.WriteU16(c.A1 + 22, (ushort)c.V1);
        m.WriteU16(c.A1 + 10, (ushort)c.V1);
        m.WriteU8(c.A1 + 41, (byte)c.A0);
        m.WriteU8(c.A1 + 29, (byte)c.A0);
        L28c:
        c.A1 = m.ReadU32(c.A1);
        if (c.A1 == 0) goto L28c1;
        c.A2 = c.A2 + 1;
        goto L28a;
        L28c1:
        c.A2 = c.A2 + 1;
        L28d:
        c.V1 = m.ReadU16(c.S0 + 134);
        // On the eighth frame the counter resets through L29 and the step advances.
        c.V0 = 8u;
        if (c.V1 != c.V0) goto L32;
        L29:
        c.V0 = m.ReadU16(c.S0 + 44);
        m.WriteU16(c.S0 + 134, (ushort)0u);
        c.V0 = c.V0 + 1;
        L30:
        m.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L32;
        L31:
        c.V1 = m.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 2148007936u | 0u;
        c.At = c.At + c.V0;
        // Offset 28702 is offset 50 of the head record (28652 + 50), cleared every frame.
        m.WriteU16(c.At + 28702, (ushort)0u);
        c.V0 = m.ReadU16(c.S0 + 134);
        c.V0 = c.V0 + 1;
        m.WriteU16(c.S0 + 134, (ushort)c.V0);
        c.V1 = m.ReadU16(c.S0 + 134);
        c.V0 = m.ReadU16(c.S0 + 48);
        // Once the counter at 134 exceeds the limit at 48 (96 unless set otherwise, so 97 frames),
        // the entity is passed to the fixed-address routine.
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 == 0) goto L32;
        c.A0 = c.S0;
        c.RA = 2149175520u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 2149159660u);
        L32:
        c.RA = m.ReadU32(c.SP + 72);
        c.S3 = m.ReadU32(c.SP + 68);
        c.S2 = m.ReadU32(c.SP + 64);
        c.S1 = m.ReadU32(c.SP + 60);
        c.S0 = m.ReadU32(c.SP + 56);
        // Releases the 80-byte frame reserved on entry.
        c.SP = c.SP + 80;
    }
}
