/*
 * Runs one update of the entity whose address arrives in A0 (kept in S5), as a small state machine
 * whose step is the halfword at offset 44. If the low bit of a fixed global word is set, the
 * entity is passed to DestroyEntity_rbo6 instead. Step 0 gets an index from a table function and
 * links a 52-byte record chain at offset 124. Step 1 gathers three points from global records into
 * a fixed buffer, then stores their average at offsets 2 and 6 and each point's offset from it at
 * offset 144. Step 2 shrinks those offsets by the scale at offset 26, and steps 3 and 4 aim along
 * ratan2 and rotate them on each call. Steps 1, 2 and 4 also pulse three colour triplets in the
 * fourth node from the phases at 172, 174 and 176.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
namespace Recompiled
{
    public static partial class SoTN_rbo6
    {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A11DC(CpuContext c, IMemory m)
    {
        // All memory access goes through the PSMemory view. Registers live in the CpuContext, so
        // every helper called below reads its arguments from A0–A3 and returns in V0.
        var mem = (PSMemory)m;
        c.V0 = unchecked((uint)2149056512);
        c.V0 = mem.ReadU32((uint)(c.V0 + 1764));
        // Opens a 56-byte frame and saves RA, FP and S1–S7 so the shared epilogue at L_801A1A20
        // can restore them. S5 is saved before it is overwritten with the entity pointer.
        c.SP = unchecked((uint)(c.SP - 56));
        mem.WriteU32((uint)(c.SP + 36), (uint)(c.S5));
        c.S5 = unchecked((uint)(c.A0));
        mem.WriteU32((uint)(c.SP + 52), (uint)(c.RA));
        mem.WriteU32((uint)(c.SP + 48), (uint)(c.FP));
        mem.WriteU32((uint)(c.SP + 44), (uint)(c.S7));
        mem.WriteU32((uint)(c.SP + 40), (uint)(c.S6));
        mem.WriteU32((uint)(c.SP + 32), (uint)(c.S4));
        mem.WriteU32((uint)(c.SP + 28), (uint)(c.S3));
        mem.WriteU32((uint)(c.SP + 24), (uint)(c.S2));
        mem.WriteU32((uint)(c.SP + 20), (uint)(c.S1));
        // Only bit 0 of the global word matters. When it is set, the entity is destroyed and no
        // step runs.
        c.V0 = unchecked((uint)(c.V0 & 1));
        if (c.V0 == 0u) goto L_801A1210;
        // S0 is stored on both branches, here and just after L_801A1210, so the epilogue's restore
        // from SP+16 always reads a saved value.
        mem.WriteU32((uint)(c.SP + 16), (uint)(c.S0));
        c.RA = unchecked((uint)2149192228);
        DestroyEntity_rbo6(c, m);
        goto L_801A1A20;
        L_801A1210:
        mem.WriteU32((uint)(c.SP + 16), (uint)(c.S0));
        // Reads the step counter. Values 0 to 4 are looked up in a five-entry jump table; anything
        // from 5 up goes straight to the epilogue and does nothing.
        c.V1 = (uint)mem.ReadU16((uint)(c.S5 + 44));
        c.V0 = unchecked((uint)((c.V1 < 5) ? 1 : 0));
        if (c.V0 == 0) goto L_801A1238;
        // The table index is step×4, because the entries are 32-bit words. For example, step 3
        // reads the entry 12 bytes past the table start.
        c.V0 = unchecked((uint)(c.V1 << 2));
            c.At = unchecked((uint)2149187584);
            c.At = unchecked((uint)(c.At + c.V0));
            c.V0 = mem.ReadU32((uint)(c.At - 12672));
            // Maps each table entry to its step body. Step 0 goes to L_801A1278, 1 to L_801A567C,
            // 2 to L_801A5098, 3 to L_801A520C and 4 to L_801A5B54.
            switch (c.V0)
            {
                case 2149192280: goto L_801A1278;
                case 2149192580: goto L_801A567C;
                case 2149193308: goto L_801A5098;
                case 2149193892: goto L_801A520C;
                case 2149194020: goto L_801A5B54;
                // Any other table entry is handed to Dispatcher.Call, and the method returns at
                // once without going through the register restore at L_801A1A20.
                default: Dispatcher.Call(c, m, c.V0); return;
            }
        L_801A1238:
        c.V0 = unchecked((uint)(c.V1 << 2));
        goto L_801A1A20;
        L_801A1278:
        c.A0 = unchecked((uint)2149056512);
        c.A0 = unchecked((uint)(c.A0 + 1392));
        c.RA = unchecked((uint)2149192296);
        // Initialises the entity from a fixed data address before any of its fields are set here,
        // so the writes below override whatever that routine fills in.
        RBO6_InitializeEntity(c, m);
        c.A0 = unchecked((uint)4);
        // Offset 60 is cleared here and set to 1 in step 3.
        mem.WriteU16((uint)(c.S5 + 60), (ushort)(0));
        c.V0 = unchecked((uint)2147745792);
        // Loads a function pointer from a fixed table slot and calls it with A0=4 and A1=10. Only
        // the low 16 bits of the result are kept, sign-extended by the shift pair below.
        c.V0 = mem.ReadU32((uint)(c.V0 - 14408));
        c.A1 = unchecked((uint)10);
        c.RA = unchecked((uint)2149192324);
        Dispatcher.Call(c, m, c.V0);
        c.V0 = unchecked((uint)(c.V0 << 16));
        c.A1 = unchecked((uint)((int)c.V0 >> 16));
        c.V0 = unchecked((uint)(-1));
        // A result of -1 sets the step back to 0 and leaves everything else untouched, so the next
        // call repeats step 0.
        if (c.A1 != c.V0) goto L_801A12F8;
        c.V0 = unchecked((uint)(c.A1 << 1));
        mem.WriteU16((uint)(c.S5 + 44), (ushort)(0));
        goto L_801A1A20;
        L_801A12F8:
        c.V0 = unchecked((uint)(c.A1 << 1));
        c.V0 = unchecked((uint)(c.V0 + c.A1));
        c.V0 = unchecked((uint)(c.V0 << 2));
        c.V0 = unchecked((uint)(c.V0 + c.A1));
        c.V0 = unchecked((uint)(c.V0 << 2));
        c.V1 = unchecked((uint)2148007936);
        c.V1 = unchecked((uint)(c.V1 + 28652));
        c.S0 = unchecked((uint)(c.V0 + c.V1));
        c.S1 = unchecked((uint)0);
        c.A3 = unchecked((uint)2);
        c.A0 = unchecked((uint)192);
        c.A2 = unchecked((uint)51);
        c.V0 = mem.ReadU32((uint)(c.S5 + 52));
        c.V1 = unchecked((uint)8388608);
        // Keeps the raw index at offset 100 and the record address at offset 124. Every later step
        // starts its node walk from offset 124.
        mem.WriteU32((uint)(c.S5 + 100), (uint)(c.A1));
        mem.WriteU32((uint)(c.S5 + 124), (uint)(c.S0));
        // Sets bit 23 (value 8388608) in the flag word at offset 52 and keeps the other bits.
        c.V0 = unchecked((uint)(c.V0 | c.V1));
        mem.WriteU32((uint)(c.S5 + 52), (uint)(c.V0));
        // Fills three nodes, following the word at offset 0 of each node to reach the next. Each
        // gets byte 2 at +7, byte 192 at +4..+6 and +16..+18, halfword 51 at +50, and the entity's
        // halfword +36 at +38. S1 counts 1, 2, 3 and the loop ends when it reaches 3.
        L_801A130C:
        Interrupts.Poll(c, m);
        mem.WriteU8((uint)(c.S0 + 7), (byte)(c.A3));
        mem.WriteU8((uint)(c.S0 + 6), (byte)(c.A0));
        mem.WriteU8((uint)(c.S0 + 5), (byte)(c.A0));
        mem.WriteU8((uint)(c.S0 + 4), (byte)(c.A0));
        mem.WriteU8((uint)(c.S0 + 18), (byte)(c.A0));
        mem.WriteU8((uint)(c.S0 + 17), (byte)(c.A0));
        mem.WriteU8((uint)(c.S0 + 16), (byte)(c.A0));
        c.V0 = (uint)mem.ReadU16((uint)(c.S5 + 36));
        c.S1 = unchecked((uint)(c.S1 + 1));
        mem.WriteU16((uint)(c.S0 + 50), (ushort)(c.A2));
        mem.WriteU16((uint)(c.S0 + 38), (ushort)(c.V0));
        c.V0 = unchecked((uint)(((int)(c.S1) < 3) ? 1 : 0));
        c.S0 = mem.ReadU32((uint)(c.S0));
        if (c.V0 != 0) goto L_801A130C;
        // S0 now holds the fourth node, which gets its own layout: bytes 16,16,16,5 at +4..+7, 26
        // at +26, 351 at +14, 16 at +12, +13 and +25, and 20 at +24, +36 and +37.
        c.V0 = unchecked((uint)5);
        c.V1 = unchecked((uint)16);
        mem.WriteU8((uint)(c.S0 + 7), (byte)(c.V0));
        mem.WriteU8((uint)(c.S0 + 6), (byte)(c.V1));
        mem.WriteU8((uint)(c.S0 + 5), (byte)(c.V1));
        mem.WriteU8((uint)(c.S0 + 4), (byte)(c.V1));
        // The word at +4 is read only after bytes +4..+7 are written, so the copies stored at +16
        // and +28 repeat the same 16,16,16,5 pattern. Moving these reads above the byte writes
        // would copy stale data.
        c.A0 = mem.ReadU32((uint)(c.S0 + 4));
        c.A1 = mem.ReadU32((uint)(c.S0 + 4));
        c.V0 = unchecked((uint)26);
        mem.WriteU16((uint)(c.S0 + 26), (ushort)(c.V0));
        c.V0 = unchecked((uint)351);
        mem.WriteU16((uint)(c.S0 + 14), (ushort)(c.V0));
        c.V0 = unchecked((uint)20);
        mem.WriteU8((uint)(c.S0 + 13), (byte)(c.V1));
        mem.WriteU8((uint)(c.S0 + 12), (byte)(c.V1));
        mem.WriteU8((uint)(c.S0 + 24), (byte)(c.V0));
        mem.WriteU8((uint)(c.S0 + 25), (byte)(c.V1));
        mem.WriteU8((uint)(c.S0 + 37), (byte)(c.V0));
        mem.WriteU8((uint)(c.S0 + 36), (byte)(c.V0));
        mem.WriteU32((uint)(c.S0 + 16), (uint)(c.A0));
        mem.WriteU32((uint)(c.S0 + 28), (uint)(c.A1));
        c.V1 = (uint)mem.ReadU16((uint)(c.S5 + 36));
        c.V0 = unchecked((uint)55);
        mem.WriteU16((uint)(c.S0 + 50), (ushort)(c.V0));
        mem.WriteU16((uint)(c.S0 + 38), (ushort)(c.V1));
        // Resets the pulse amplitude in byte 108. Step 1 raises it by 3 on each pass, and the
        // colour bytes scale with it.
        mem.WriteU8((uint)(c.S5 + 108), (byte)(0));
        L_801A567C:
        c.S1 = unchecked((uint)(0));
        // Walks three global records 1128 bytes apart. Each one's halfword at -4 goes to buffer
        // slot +2 and its halfword at 0 plus 12 goes to slot +6. The slots are 8 bytes apart,
        // starting at the fixed buffer address.
        c.A0 = unchecked((uint)2147942400);
        c.A0 = unchecked((uint)(c.A0 + 30386));
        c.V1 = unchecked((uint)528482304);
        L_801A56A0:
        Interrupts.Poll(c, m);
        c.V0 = (uint)mem.ReadU16((uint)(c.A0 - 4));
        c.S1 = unchecked((uint)(c.S1 + 1));
        mem.WriteU16((uint)(c.V1 + 2), (ushort)(c.V0));
        c.V0 = (uint)mem.ReadU16((uint)(c.A0));
        c.A0 = unchecked((uint)(c.A0 + 1128));
        c.V0 = unchecked((uint)(c.V0 + 12));
        mem.WriteU16((uint)(c.V1 + 6), (ushort)(c.V0));
        c.V0 = unchecked((uint)(((int)(c.S1) < 3) ? 1 : 0));
        c.V1 = unchecked((uint)(c.V1 + 8));
        if (c.V0 != 0) goto L_801A56A0;
        c.S1 = unchecked((uint)(0));
        c.A0 = unchecked((uint)528482304);
        c.V0 = unchecked((uint)2147942400);
        // Fills buffer slot 3 (+26, +30) from offsets 30382 and 30386, the same two fields the
        // loop read for the first record (30386−4 = 30382). Slot 3 therefore repeats slot 0.
        c.V0 = (uint)mem.ReadU16((uint)(c.V0 + 30386));
        c.V1 = unchecked((uint)2147942400);
        c.V1 = (uint)mem.ReadU16((uint)(c.V1 + 30382));
        c.V0 = unchecked((uint)(c.V0 + 12));
        c.At = unchecked((uint)528482304);
        mem.WriteU16((uint)(c.At + 26), (ushort)(c.V1));
        c.At = unchecked((uint)528482304);
        mem.WriteU16((uint)(c.At + 30), (ushort)(c.V0));
        // Copies buffer slots 0–2 into fields +8/+10 of the first three nodes. The loop below
        // copies slots 1–3 into fields +20/+22 of the same nodes.
        c.S0 = mem.ReadU32((uint)(c.S5 + 124));
        L_801A5748:
        Interrupts.Poll(c, m);
        c.V0 = (uint)mem.ReadU16((uint)(c.A0 + 2));
        c.S1 = unchecked((uint)(c.S1 + 1));
        mem.WriteU16((uint)(c.S0 + 8), (ushort)(c.V0));
        c.V0 = (uint)mem.ReadU16((uint)(c.A0 + 6));
        mem.WriteU16((uint)(c.S0 + 10), (ushort)(c.V0));
        c.V0 = unchecked((uint)(((int)(c.S1) < 3) ? 1 : 0));
        c.S0 = mem.ReadU32((uint)(c.S0));
        c.A0 = unchecked((uint)(c.A0 + 8));
        if (c.V0 != 0) goto L_801A5748;
        c.S0 = mem.ReadU32((uint)(c.S5 + 124));
        // S1 starts at 1 and the loop runs while it is below 4, which is three passes. The buffer
        // pointer starts one slot in, at +8.
        c.S1 = unchecked((uint)(1));
        c.T0 = unchecked((uint)528482304);
        c.V1 = unchecked((uint)(c.T0 + 8));
        L_801A5794:
        Interrupts.Poll(c, m);
        c.V0 = (uint)mem.ReadU16((uint)(c.V1 + 2));
        c.S1 = unchecked((uint)(c.S1 + 1));
        mem.WriteU16((uint)(c.S0 + 20), (ushort)(c.V0));
        c.V0 = (uint)mem.ReadU16((uint)(c.V1 + 6));
        mem.WriteU16((uint)(c.S0 + 22), (ushort)(c.V0));
        c.V0 = unchecked((uint)(((int)(c.S1) < 4) ? 1 : 0));
        c.S0 = mem.ReadU32((uint)(c.S0));
        c.V1 = unchecked((uint)(c.V1 + 8));
        if (c.V0 != 0) goto L_801A5794;
        // S0 is the fourth node again. It takes slot 0 at +8/+10, slot 1 at +20/+22 and slot 2 at
        // +32/+34, which are three 12-byte-spaced coordinate pairs.
        c.V0 = unchecked((uint)528482304);
        c.V0 = (uint)mem.ReadU16((uint)(c.V0 + 2));
        mem.WriteU16((uint)(c.S0 + 8), (ushort)(c.V0));
        c.V0 = unchecked((uint)528482304);
        c.V0 = (uint)mem.ReadU16((uint)(c.V0 + 6));
        mem.WriteU16((uint)(c.S0 + 10), (ushort)(c.V0));
        c.V0 = unchecked((uint)528482304);
        c.V0 = (uint)mem.ReadU16((uint)(c.V0 + 10));
        mem.WriteU16((uint)(c.S0 + 20), (ushort)(c.V0));
        c.V0 = unchecked((uint)528482304);
        c.V0 = (uint)mem.ReadU16((uint)(c.V0 + 14));
        mem.WriteU16((uint)(c.S0 + 22), (ushort)(c.V0));
        c.V0 = unchecked((uint)528482304);
        c.V0 = (uint)mem.ReadU16((uint)(c.V0 + 18));
        // FP and S0+6 point at the colour bytes of the fourth node. Each pass writes three
        // consecutive bytes (+4, +5, +6, then +16.., then +28..).
        c.FP = unchecked((uint)(c.S0 + 4));
        mem.WriteU16((uint)(c.S0 + 32), (ushort)(c.V0));
        c.V0 = unchecked((uint)528482304);
        c.V0 = (uint)mem.ReadU16((uint)(c.V0 + 22));
        c.S1 = unchecked((uint)(0));
        mem.WriteU16((uint)(c.S0 + 34), (ushort)(c.V0));
        // Advances the three phase halfwords by 256, 64 and 128. They are stored back as 16-bit
        // values, so they wrap around instead of growing.
        c.V1 = (uint)mem.ReadU16((uint)(c.S5 + 172));
        c.V0 = (uint)mem.ReadU16((uint)(c.S5 + 174));
        c.V1 = unchecked((uint)(c.V1 + 256));
        c.S6 = unchecked((uint)(c.V1));
        c.V0 = unchecked((uint)(c.V0 + 64));
        c.S4 = unchecked((uint)(c.V0));
        c.V1 = (uint)mem.ReadU16((uint)(c.S5 + 176));
        c.V0 = (uint)mem.ReadU8((uint)(c.S5 + 108));
        c.S0 = unchecked((uint)(c.S0 + 6));
        mem.WriteU16((uint)(c.S5 + 172), (ushort)(c.S6));
        mem.WriteU16((uint)(c.S5 + 174), (ushort)(c.S4));
        c.V1 = unchecked((uint)(c.V1 + 128));
        // Raises the amplitude byte by 3 and rereads it as a byte, so S3 is the stored 8-bit
        // value.
        c.V0 = unchecked((uint)(c.V0 + 3));
        mem.WriteU8((uint)(c.S5 + 108), (byte)(c.V0));
        c.S3 = (uint)mem.ReadU8((uint)(c.S5 + 108));
        c.S2 = unchecked((uint)(c.V1));
        mem.WriteU16((uint)(c.S5 + 176), (ushort)(c.S2));
        // For each of three triplets, computes one byte as (A + A·f>>12)/2, where A is the
        // amplitude and f is rcos or rsin of a phase. For example, A=60 and f=4096 give
        // (60+60)/2=60, while f=−4096 gives 0. Within a pass the phases step by 64, 640 and 256.
        L_801A58F0:
        Interrupts.Poll(c, m);
        c.A0 = unchecked((uint)(c.S6 << 16));
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.RA = unchecked((uint)2149192956);
        SoTN_main.rcos(c, m);
        { long p = unchecked((long)((int)c.S3) * (int)c.V0); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.A0 = unchecked((uint)(c.S4 << 16));
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.V0 = unchecked((uint)(c.LO));
        c.V0 = unchecked((uint)((int)c.V0 >> 12));
        c.V0 = unchecked((uint)(c.S3 + c.V0));
        // Adding the sign bit before the arithmetic shift makes the halving round toward zero. For
        // example, −5 becomes (−5+1)>>1 = −2.
        c.V1 = unchecked((uint)(c.V0 >> 31));
        c.V0 = unchecked((uint)(c.V0 + c.V1));
        c.V0 = unchecked((uint)((int)c.V0 >> 1));
        mem.WriteU8((uint)(c.FP), (byte)(c.V0));
        c.RA = unchecked((uint)2149193000);
        SoTN_main.rsin(c, m);
        { long p = unchecked((long)((int)c.S3) * (int)c.V0); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.A0 = unchecked((uint)(c.S2 << 16));
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.V0 = unchecked((uint)(c.LO));
        c.V0 = unchecked((uint)((int)c.V0 >> 12));
        c.V0 = unchecked((uint)(c.S3 + c.V0));
        c.V1 = unchecked((uint)(c.V0 >> 31));
        c.V0 = unchecked((uint)(c.V0 + c.V1));
        c.V0 = unchecked((uint)((int)c.V0 >> 1));
        mem.WriteU8(unchecked((uint)(c.S0 - 1)), (byte)(c.V0));
        c.RA = unchecked((uint)2149193044);
        SoTN_main.rcos(c, m);
        { long p = unchecked((long)((int)c.S3) * (int)c.V0); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.S6 = unchecked((uint)(c.S6 + 64));
        c.S4 = unchecked((uint)(c.S4 + 640));
        c.S1 = unchecked((uint)(c.S1 + 1));
        c.S2 = unchecked((uint)(c.S2 + 256));
        c.FP = unchecked((uint)(c.FP + 12));
        c.V0 = unchecked((uint)(c.LO));
        c.V0 = unchecked((uint)((int)c.V0 >> 12));
        c.V0 = unchecked((uint)(c.S3 + c.V0));
        c.V1 = unchecked((uint)(c.V0 >> 31));
        c.V0 = unchecked((uint)(c.V0 + c.V1));
        c.V0 = unchecked((uint)((int)c.V0 >> 1));
        mem.WriteU8((uint)(c.S0), (byte)(c.V0));
        c.V0 = unchecked((uint)(((int)(c.S1) < 3) ? 1 : 0));
        c.S0 = unchecked((uint)(c.S0 + 12));
        if (c.V0 != 0) goto L_801A58F0;
        c.V0 = (uint)mem.ReadU8((uint)(c.S5 + 108));
        // Until the amplitude byte reaches 65, step 1 ends here without advancing the step, so it
        // repeats on the next call.
        c.V0 = unchecked((uint)((c.V0 < 65) ? 1 : 0));
        if (c.V0 != 0) goto L_801A1A20;
        c.S7 = unchecked((uint)(0));
        c.S6 = unchecked((uint)(0));
        c.S1 = unchecked((uint)(0));
        c.A0 = unchecked((uint)528482304);
        // Sums the signed x (+2) and y (+6) halfwords of buffer slots 0–2 into S7 and S6.
        L_801A5E70:
        Interrupts.Poll(c, m);
        c.V0 = unchecked((uint)(short)mem.ReadU16((uint)(c.A0 + 2)));
        c.V1 = unchecked((uint)(short)mem.ReadU16((uint)(c.A0 + 6)));
        c.A0 = unchecked((uint)(c.A0 + 8));
        c.S1 = unchecked((uint)(c.S1 + 1));
        c.S7 = unchecked((uint)(c.S7 + c.V0));
        c.V0 = unchecked((uint)(((int)(c.S1) < 3) ? 1 : 0));
        c.S6 = unchecked((uint)(c.S6 + c.V1));
        if (c.V0 != 0) goto L_801A5E70;
        // Multiplies by 1431655766 and keeps the high word, minus the sign bit, which divides by 3
        // rounding toward zero. A sum of 30 gives 10, and −30 gives −11−(−1) = −10. The two
        // averages become the centre at offsets 2 and 6.
        c.V0 = unchecked((uint)1431633920);
        c.V0 = unchecked((uint)(c.V0 | 21846));
        { long p = unchecked((long)((int)c.S7) * (int)c.V0); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.V1 = unchecked((uint)(c.HI));
        { long p = unchecked((long)((int)c.S6) * (int)c.V0); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.S2 = unchecked((uint)(c.S5 + 144));
        c.S1 = unchecked((uint)(0));
        c.A0 = unchecked((uint)528482304);
        c.V0 = unchecked((uint)((int)c.S7 >> 31));
        c.V1 = unchecked((uint)(c.V1 - c.V0));
        mem.WriteU16((uint)(c.S5 + 2), (ushort)(c.V1));
        c.V1 = unchecked((uint)((int)c.S6 >> 31));
        c.V0 = unchecked((uint)(c.HI));
        c.V0 = unchecked((uint)(c.V0 - c.V1));
        mem.WriteU16((uint)(c.S5 + 6), (ushort)(c.V0));
        // Stores each slot's offset from the centre as halfword pairs at offsets 144, 148 and 152
        // (dx then dy). Steps 2 and 4 rebuild positions from these pairs.
        L_801A5F18:
        Interrupts.Poll(c, m);
        c.V0 = (uint)mem.ReadU16((uint)(c.A0 + 2));
        c.V1 = (uint)mem.ReadU16((uint)(c.S5 + 2));
        c.S1 = unchecked((uint)(c.S1 + 1));
        c.V0 = unchecked((uint)(c.V0 - c.V1));
        mem.WriteU16((uint)(c.S2), (ushort)(c.V0));
        c.V0 = (uint)mem.ReadU16((uint)(c.A0 + 6));
        c.V1 = (uint)mem.ReadU16((uint)(c.S5 + 6));
        c.A0 = unchecked((uint)(c.A0 + 8));
        c.V0 = unchecked((uint)(c.V0 - c.V1));
        mem.WriteU16((uint)(c.S2 + 2), (ushort)(c.V0));
        c.V0 = unchecked((uint)(((int)(c.S1) < 3) ? 1 : 0));
        c.S2 = unchecked((uint)(c.S2 + 4));
        if (c.V0 != 0) goto L_801A5F18;
        c.V0 = (uint)mem.ReadU16((uint)(c.S5 + 44));
        c.V1 = unchecked((uint)(256));
        // Sets the scale at offset 26 to 256, which stands for 1.0 in step 2's >>8 multiply. The
        // step is then advanced at L_801A2BA4.
        mem.WriteU16((uint)(c.S5 + 26), (ushort)(c.V1));
        goto L_801A2BA4;
        L_801A5098:
        c.S0 = mem.ReadU32((uint)(c.S5 + 124));
        c.S1 = unchecked((uint)(0));
        c.S2 = unchecked((uint)(8));
        c.A0 = unchecked((uint)(c.S0));
        L_801A50E4:
        Interrupts.Poll(c, m);
        c.A1 = unchecked((uint)(8));
        c.RA = unchecked((uint)2149193332);
        Dispatcher.Call(c, m, 2149256452);
        if (c.V0 == 0) goto L_801A5114;
        c.S1 = unchecked((uint)(c.S1 + 1));
        goto L_801A5118;
        L_801A5114:
        c.S1 = unchecked((uint)(c.S1 + 1));
        mem.WriteU16((uint)(c.S0 + 50), (ushort)(c.S2));
        L_801A5118:
        c.S0 = mem.ReadU32((uint)(c.S0));
        c.V0 = unchecked((uint)(((int)(c.S1) < 3) ? 1 : 0));
        c.A0 = unchecked((uint)(c.S0));
        if (c.V0 != 0) goto L_801A50E4;
        // After three advances, S0 is the fourth node. S4 walks its coordinate pairs at +8, +20
        // and +32.
        c.S4 = unchecked((uint)(c.S0 + 8));
        c.S2 = unchecked((uint)(c.S5 + 144));
        c.S1 = unchecked((uint)(0));
        c.S7 = unchecked((uint)(short)mem.ReadU16((uint)(c.S5 + 2)));
        c.V0 = (uint)mem.ReadU16((uint)(c.S5 + 26));
        c.S6 = unchecked((uint)(short)mem.ReadU16((uint)(c.S5 + 6)));
        // Shrinks the scale by 8 on every call and stores it back.
        c.V0 = unchecked((uint)(c.V0 - 8));
        c.V1 = unchecked((uint)(c.V0 << 16));
        c.S3 = unchecked((uint)((int)c.V1 >> 16));
        mem.WriteU16((uint)(c.S5 + 26), (ushort)(c.V0));
        L_801A5180:
        Interrupts.Poll(c, m);
        c.V0 = unchecked((uint)(short)mem.ReadU16((uint)(c.S2)));
        { long p = unchecked((long)((int)c.V0) * (int)c.S3); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.V0 = unchecked((uint)(c.LO));
        c.V0 = unchecked((uint)((int)c.V0 >> 8));
        c.V0 = unchecked((uint)(c.S7 + c.V0));
        mem.WriteU16((uint)(c.S4), (ushort)(c.V0));
        c.V0 = unchecked((uint)(short)mem.ReadU16((uint)(c.S2 + 2)));
        { long p = unchecked((long)((int)c.V0) * (int)c.S3); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.S1 = unchecked((uint)(c.S1 + 1));
        c.S2 = unchecked((uint)(c.S2 + 4));
        c.V0 = unchecked((uint)(c.LO));
        c.V0 = unchecked((uint)((int)c.V0 >> 8));
        c.V0 = unchecked((uint)(c.S6 + c.V0));
        mem.WriteU16((uint)(c.S4 + 2), (ushort)(c.V0));
        c.V0 = unchecked((uint)(((int)(c.S1) < 3) ? 1 : 0));
        c.S4 = unchecked((uint)(c.S4 + 12));
        if (c.V0 != 0) goto L_801A5180;
        // The amplitude byte grows by 4 only while it is below 192. FP gets the same colour
        // pointer on either branch.
        c.V0 = (uint)mem.ReadU8((uint)(c.S5 + 108));
        c.V0 = unchecked((uint)((c.V0 < 192) ? 1 : 0));
        if (c.V0 == 0) goto L_801A5210;
        c.FP = unchecked((uint)(c.S0 + 4));
        c.V0 = (uint)mem.ReadU8((uint)(c.S5 + 108));
        c.V0 = unchecked((uint)(c.V0 + 4));
        mem.WriteU8((uint)(c.S5 + 108), (byte)(c.V0));
        goto L_801A5218;
        L_801A5210:
        c.FP = unchecked((uint)(c.S0 + 4));
        L_801A5218:
        c.S1 = unchecked((uint)(0));
        c.S0 = unchecked((uint)(c.S0 + 6));
        // Repeats step 1's phase advance and three-triplet colour pulse. The phase steps and the
        // (A + A·f>>12)/2 formula are the same.
        c.V0 = (uint)mem.ReadU16((uint)(c.S5 + 172));
        c.S3 = (uint)mem.ReadU8((uint)(c.S5 + 108));
        c.V1 = (uint)mem.ReadU16((uint)(c.S5 + 174));
        c.V0 = unchecked((uint)(c.V0 + 256));
        c.S6 = unchecked((uint)(c.V0));
        c.V1 = unchecked((uint)(c.V1 + 64));
        c.V0 = (uint)mem.ReadU16((uint)(c.S5 + 176));
        c.S4 = unchecked((uint)(c.V1));
        mem.WriteU16((uint)(c.S5 + 172), (ushort)(c.S6));
        mem.WriteU16((uint)(c.S5 + 174), (ushort)(c.S4));
        c.V0 = unchecked((uint)(c.V0 + 128));
        c.S2 = unchecked((uint)(c.V0));
        mem.WriteU16((uint)(c.S5 + 176), (ushort)(c.S2));
        L_801A5280:
        Interrupts.Poll(c, m);
        c.A0 = unchecked((uint)(c.S6 << 16));
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.RA = unchecked((uint)2149193584);
        SoTN_main.rcos(c, m);
        { long p = unchecked((long)((int)c.S3) * (int)c.V0); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.A0 = unchecked((uint)(c.S4 << 16));
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.V0 = unchecked((uint)(c.LO));
        c.V0 = unchecked((uint)((int)c.V0 >> 12));
        c.V0 = unchecked((uint)(c.S3 + c.V0));
        c.V1 = unchecked((uint)(c.V0 >> 31));
        c.V0 = unchecked((uint)(c.V0 + c.V1));
        c.V0 = unchecked((uint)((int)c.V0 >> 1));
        mem.WriteU8((uint)(c.FP), (byte)(c.V0));
        c.RA = unchecked((uint)2149193628);
        SoTN_main.rsin(c, m);
        { long p = unchecked((long)((int)c.S3) * (int)c.V0); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.A0 = unchecked((uint)(c.S2 << 16));
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.V0 = unchecked((uint)(c.LO));
        c.V0 = unchecked((uint)((int)c.V0 >> 12));
        c.V0 = unchecked((uint)(c.S3 + c.V0));
        c.V1 = unchecked((uint)(c.V0 >> 31));
        c.V0 = unchecked((uint)(c.V0 + c.V1));
        c.V0 = unchecked((uint)((int)c.V0 >> 1));
        mem.WriteU8(unchecked((uint)(c.S0 - 1)), (byte)(c.V0));
        c.RA = unchecked((uint)2149193672);
        SoTN_main.rcos(c, m);
        { long p = unchecked((long)((int)c.S3) * (int)c.V0); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.S6 = unchecked((uint)(c.S6 + 64));
        c.S4 = unchecked((uint)(c.S4 + 640));
        c.S1 = unchecked((uint)(c.S1 + 1));
        c.S2 = unchecked((uint)(c.S2 + 256));
        c.FP = unchecked((uint)(c.FP + 12));
        c.V0 = unchecked((uint)(c.LO));
        c.V0 = unchecked((uint)((int)c.V0 >> 12));
        c.V0 = unchecked((uint)(c.S3 + c.V0));
        c.V1 = unchecked((uint)(c.V0 >> 31));
        c.V0 = unchecked((uint)(c.V0 + c.V1));
        c.V0 = unchecked((uint)((int)c.V0 >> 1));
        mem.WriteU8((uint)(c.S0), (byte)(c.V0));
        c.V0 = unchecked((uint)(((int)(c.S1) < 3) ? 1 : 0));
        c.S0 = unchecked((uint)(c.S0 + 12));
        if (c.V0 != 0) goto L_801A5280;
        // Once the signed scale drops below 96 (the 21st decrement: 256−21·8 = 88), the step
        // finishes. Before that, it returns and repeats.
        c.V0 = unchecked((uint)(short)mem.ReadU16((uint)(c.S5 + 26)));
        c.V0 = unchecked((uint)((((int)c.V0) < 96) ? 1 : 0));
        if (c.V0 == 0) goto L_801A1A20;
        // S1 is already 1 when the loop starts, yet the check comes before the increment, so the
        // loop still writes 8 into +50 of three nodes.
        c.S1 = unchecked((uint)(0));
        c.S0 = mem.ReadU32((uint)(c.S5 + 124));
        c.V1 = unchecked((uint)(8));
        c.S1 = unchecked((uint)(c.S1 + 1));
        L_801A5554:
        Interrupts.Poll(c, m);
        c.V0 = unchecked((uint)(((int)(c.S1) < 3) ? 1 : 0));
        mem.WriteU16((uint)(c.S0 + 50), (ushort)(c.V1));
        c.S0 = mem.ReadU32((uint)(c.S0));
        c.S1 = unchecked((uint)(c.S1 + 1));
        if (c.V0 != 0) goto L_801A5554;
        c.S2 = unchecked((uint)(c.S5 + 144));
        c.S3 = unchecked((uint)(short)mem.ReadU16((uint)(c.S5 + 26)));
        c.S1 = unchecked((uint)(0));
        c.V1 = unchecked((uint)(c.S5 + 146));
        // Stores the offsets at 144 scaled by the final scale, so the shrink stays in effect after
        // scaling stops. For example, 40·88>>8 = 13.
        L_801A55A8:
        Interrupts.Poll(c, m);
        c.V0 = unchecked((uint)(short)mem.ReadU16((uint)(c.S2)));
        { long p = unchecked((long)((int)c.V0) * (int)c.S3); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.V0 = unchecked((uint)(c.LO));
        c.V0 = unchecked((uint)((int)c.V0 >> 8));
        mem.WriteU16((uint)(c.S2), (ushort)(c.V0));
        c.V0 = unchecked((uint)(short)mem.ReadU16((uint)(c.V1)));
        { long p = unchecked((long)((int)c.V0) * (int)c.S3); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.S1 = unchecked((uint)(c.S1 + 1));
        c.S2 = unchecked((uint)(c.S2 + 4));
        c.V0 = unchecked((uint)(c.LO));
        c.V0 = unchecked((uint)((int)c.V0 >> 8));
        mem.WriteU16((uint)(c.V1), (ushort)(c.V0));
        c.V0 = unchecked((uint)(((int)(c.S1) < 3) ? 1 : 0));
        c.V1 = unchecked((uint)(c.V1 + 4));
        if (c.V0 != 0) goto L_801A55A8;
        c.V0 = (uint)mem.ReadU16((uint)(c.S5 + 44));
        L_801A2BA4:
        c.V0 = unchecked((uint)(c.V0 + 1));
        mem.WriteU16((uint)(c.S5 + 44), (ushort)(c.V0));
        goto L_801A1A20;
        L_801A520C:
        c.V1 = unchecked((uint)2147942400);
        c.V1 = unchecked((uint)(short)mem.ReadU16((uint)(c.V1 + 13274)));
        c.V0 = unchecked((uint)2147942400);
        c.V0 = unchecked((uint)(short)mem.ReadU16((uint)(c.V0 + 13278)));
        c.A0 = unchecked((uint)(short)mem.ReadU16((uint)(c.S5 + 6)));
        c.A1 = unchecked((uint)(short)mem.ReadU16((uint)(c.S5 + 2)));
        c.A0 = unchecked((uint)(c.V0 - c.A0));
        c.A1 = unchecked((uint)(c.V1 - c.A1));
        c.RA = unchecked((uint)2149193928);
        SoTN_main.ratan2(c, m);
        c.S0 = unchecked((uint)(c.V0 << 16));
        c.S0 = unchecked((uint)((int)c.S0 >> 16));
        c.A0 = unchecked((uint)(c.S0));
        c.RA = unchecked((uint)2149193944);
        SoTN_main.rcos(c, m);
        c.A0 = unchecked((uint)(c.S0));
        // The shift pair (v<<18)>>12 multiplies by 64 and keeps the sign from bit 13. For example,
        // a cos of 4096 becomes 262144 at offset 8, and the sin goes to offset 12 the same way.
        c.V0 = unchecked((uint)(c.V0 << 18));
        c.V0 = unchecked((uint)((int)c.V0 >> 12));
        mem.WriteU32((uint)(c.S5 + 8), (uint)(c.V0));
        c.RA = unchecked((uint)2149193964);
        SoTN_main.rsin(c, m);
        c.V0 = unchecked((uint)(c.V0 << 18));
        c.V0 = unchecked((uint)((int)c.V0 >> 12));
        mem.WriteU32((uint)(c.S5 + 12), (uint)(c.V0));
        c.V0 = unchecked((uint)(1));
        // Sets offset 60 to 1, then calls another function pointer from the fixed table with
        // A0=2239.
        mem.WriteU16((uint)(c.S5 + 60), (ushort)(c.V0));
        c.V0 = unchecked((uint)2147745792);
        c.V0 = mem.ReadU32((uint)(c.V0 - 14372));
        c.A0 = unchecked((uint)2239);
        c.RA = unchecked((uint)2149194004);
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)mem.ReadU16((uint)(c.S5 + 44));
        c.V0 = unchecked((uint)(c.V0 + 1));
        // Advances to step 4 and falls through, so step 4's body also runs on this same call.
        mem.WriteU16((uint)(c.S5 + 44), (ushort)(c.V0));
        L_801A5B54:
        c.RA = unchecked((uint)2149194028);
        // Step 4 repeats on every call from here on. The step counter is not changed again.
        func_801A8C88(c, m);
        c.V0 = unchecked((uint)2147483648);
        c.V1 = mem.ReadU32((uint)(c.S5 + 52));
        c.A0 = mem.ReadU32((uint)(c.S5 + 8));
        // Bit 31 of the flag word at offset 52 is set on both branches. Only the angle update
        // differs.
        c.V1 = unchecked((uint)(c.V1 | c.V0));
        // A positive word at offset 8 turns the angle at offset 30 by +64, and zero or negative
        // turns it by −64. The angle is stored as a 16-bit halfword.
        if ((int)c.A0 <= 0) goto L_801A5BC4;
        mem.WriteU32((uint)(c.S5 + 52), (uint)(c.V1));
        c.V0 = (uint)mem.ReadU16((uint)(c.S5 + 30));
        c.V0 = unchecked((uint)(c.V0 + 64));
        goto L_801A5BCC;
        L_801A5BC4:
        c.V0 = (uint)mem.ReadU16((uint)(c.S5 + 30));
        c.V0 = unchecked((uint)(c.V0 - 64));
        mem.WriteU32((uint)(c.S5 + 52), (uint)(c.V1));
        L_801A5BCC:
        mem.WriteU16((uint)(c.S5 + 30), (ushort)(c.V0));
        c.S0 = mem.ReadU32((uint)(c.S5 + 124));
        c.S1 = unchecked((uint)(2));
        // Follows the next-node word three times. S1 counts 2, 1, 0, then stops at −1, leaving S0
        // at the fourth node and FP at its +4.
        L_801A5BF8:
        Interrupts.Poll(c, m);
        c.S0 = mem.ReadU32((uint)(c.S0));
        c.S1 = unchecked((uint)(c.S1 - 1));
        c.FP = unchecked((uint)(c.S0 + 4));
        if ((int)c.S1 >= 0) goto L_801A5BF8;
        c.S1 = unchecked((uint)(0));
        c.S7 = unchecked((uint)(c.S0 + 6));
        // Same phase advance and colour pulse as in steps 1 and 2, but without changing the
        // amplitude byte.
        c.V0 = (uint)mem.ReadU16((uint)(c.S5 + 172));
        c.S3 = (uint)mem.ReadU8((uint)(c.S5 + 108));
        c.V1 = (uint)mem.ReadU16((uint)(c.S5 + 174));
        c.V0 = unchecked((uint)(c.V0 + 256));
        c.S6 = unchecked((uint)(c.V0));
        c.V1 = unchecked((uint)(c.V1 + 64));
        c.V0 = (uint)mem.ReadU16((uint)(c.S5 + 176));
        c.S4 = unchecked((uint)(c.V1));
        mem.WriteU16((uint)(c.S5 + 172), (ushort)(c.S6));
        mem.WriteU16((uint)(c.S5 + 174), (ushort)(c.S4));
        c.V0 = unchecked((uint)(c.V0 + 128));
        c.S2 = unchecked((uint)(c.V0));
        mem.WriteU16((uint)(c.S5 + 176), (ushort)(c.S2));
        L_801A5C48:
        Interrupts.Poll(c, m);
        c.A0 = unchecked((uint)(c.S6 << 16));
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.RA = unchecked((uint)2149194176);
        SoTN_main.rcos(c, m);
        { long p = unchecked((long)((int)c.S3) * (int)c.V0); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.A0 = unchecked((uint)(c.S4 << 16));
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.V0 = unchecked((uint)(c.LO));
        c.V0 = unchecked((uint)((int)c.V0 >> 12));
        c.V0 = unchecked((uint)(c.S3 + c.V0));
        c.V1 = unchecked((uint)(c.V0 >> 31));
        c.V0 = unchecked((uint)(c.V0 + c.V1));
        c.V0 = unchecked((uint)((int)c.V0 >> 1));
        mem.WriteU8((uint)(c.FP), (byte)(c.V0));
        c.RA = unchecked((uint)2149194220);
        SoTN_main.rsin(c, m);
        { long p = unchecked((long)((int)c.S3) * (int)c.V0); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.A0 = unchecked((uint)(c.S2 << 16));
        c.A0 = unchecked((uint)((int)c.A0 >> 16));
        c.V0 = unchecked((uint)(c.LO));
        c.V0 = unchecked((uint)((int)c.V0 >> 12));
        c.V0 = unchecked((uint)(c.S3 + c.V0));
        c.V1 = unchecked((uint)(c.V0 >> 31));
        c.V0 = unchecked((uint)(c.V0 + c.V1));
        c.V0 = unchecked((uint)((int)c.V0 >> 1));
        mem.WriteU8(unchecked((uint)(c.S7 - 1)), (byte)(c.V0));
        c.RA = unchecked((uint)2149194264);
        SoTN_main.rcos(c, m);
        { long p = unchecked((long)((int)c.S3) * (int)c.V0); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.S6 = unchecked((uint)(c.S6 + 64));
        c.S4 = unchecked((uint)(c.S4 + 640));
        c.S1 = unchecked((uint)(c.S1 + 1));
        c.S2 = unchecked((uint)(c.S2 + 256));
        c.FP = unchecked((uint)(c.FP + 12));
        c.V0 = unchecked((uint)(c.LO));
        c.V0 = unchecked((uint)((int)c.V0 >> 12));
        c.V0 = unchecked((uint)(c.S3 + c.V0));
        c.V1 = unchecked((uint)(c.V0 >> 31));
        c.V0 = unchecked((uint)(c.V0 + c.V1));
        c.V0 = unchecked((uint)((int)c.V0 >> 1));
        mem.WriteU8((uint)(c.S7), (byte)(c.V0));
        c.V0 = unchecked((uint)(((int)(c.S1) < 3) ? 1 : 0));
        c.S7 = unchecked((uint)(c.S7 + 12));
        if (c.V0 != 0) goto L_801A5C48;
        c.S4 = unchecked((uint)(c.S0 + 8));
        c.S2 = unchecked((uint)(c.S5 + 144));
        c.S1 = unchecked((uint)(0));
        // Rotates each stored offset by the angle at offset 30 and adds the centre: x = cx +
        // (dx·cos − dy·sin)>>12 and y = cy + (dx·sin + dy·cos)>>12. For example, cos=0, sin=4096
        // and offset (40,0) place the point at (cx, cy+40).
        c.S7 = unchecked((uint)(short)mem.ReadU16((uint)(c.S5 + 2)));
        c.S0 = unchecked((uint)(short)mem.ReadU16((uint)(c.S5 + 30)));
        c.S6 = unchecked((uint)(short)mem.ReadU16((uint)(c.S5 + 6)));
        c.A0 = unchecked((uint)(c.S0));
        c.RA = unchecked((uint)2149194360);
        SoTN_main.rsin(c, m);
        c.A0 = unchecked((uint)(c.S0));
        c.S0 = unchecked((uint)(c.V0));
        c.RA = unchecked((uint)2149194372);
        SoTN_main.rcos(c, m);
        c.A1 = unchecked((uint)(c.V0));
        c.A0 = unchecked((uint)(c.S5 + 146));
        L_801A5DB8:
        Interrupts.Poll(c, m);
        c.V0 = unchecked((uint)(short)mem.ReadU16((uint)(c.S2)));
        { long p = unchecked((long)((int)c.V0) * (int)c.A1); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.V0 = unchecked((uint)(c.LO));
        c.V1 = unchecked((uint)(short)mem.ReadU16((uint)(c.A0)));
        { long p = unchecked((long)((int)c.V1) * (int)c.S0); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.V1 = unchecked((uint)(c.LO));
        c.V0 = unchecked((uint)(c.V0 - c.V1));
        c.V0 = unchecked((uint)((int)c.V0 >> 12));
        c.V0 = unchecked((uint)(c.S7 + c.V0));
        mem.WriteU16((uint)(c.S4), (ushort)(c.V0));
        c.V0 = unchecked((uint)(short)mem.ReadU16((uint)(c.S2)));
        { long p = unchecked((long)((int)c.V0) * (int)c.S0); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.V1 = unchecked((uint)(c.LO));
        c.V0 = unchecked((uint)(short)mem.ReadU16((uint)(c.A0)));
        { long p = unchecked((long)((int)c.V0) * (int)c.A1); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.S1 = unchecked((uint)(c.S1 + 1));
        c.S2 = unchecked((uint)(c.S2 + 4));
        c.A0 = unchecked((uint)(c.A0 + 4));
        c.V0 = unchecked((uint)(c.LO));
        c.V1 = unchecked((uint)(c.V1 + c.V0));
        c.V1 = unchecked((uint)((int)c.V1 >> 12));
        c.V1 = unchecked((uint)(c.S6 + c.V1));
        mem.WriteU16((uint)(c.S4 + 2), (ushort)(c.V1));
        c.V0 = unchecked((uint)(((int)(c.S1) < 3) ? 1 : 0));
        c.S4 = unchecked((uint)(c.S4 + 12));
        if (c.V0 != 0) goto L_801A5DB8;
        L_801A1A20:
        c.RA = mem.ReadU32((uint)(c.SP + 52));
        c.FP = mem.ReadU32((uint)(c.SP + 48));
        c.S7 = mem.ReadU32((uint)(c.SP + 44));
        c.S6 = mem.ReadU32((uint)(c.SP + 40));
        c.S5 = mem.ReadU32((uint)(c.SP + 36));
        c.S4 = mem.ReadU32((uint)(c.SP + 32));
        c.S3 = mem.ReadU32((uint)(c.SP + 28));
        c.S2 = mem.ReadU32((uint)(c.SP + 24));
        c.S1 = mem.ReadU32((uint)(c.SP + 20));
        c.S0 = mem.ReadU32((uint)(c.SP + 16));
        c.SP = unchecked((uint)(c.SP + 56));
        return;
    }
    }
}
