/*
 * Runs one frame of an entity that lays out and animates a chain of linked 0x34-byte records, with
 * the step kept in the entity halfword at +0x2c and the substep at +0x2e. Step 0 gets the chain
 * through an indirect call, fills 87 records and then falls into step 1's substep handlers in the
 * same call. Step 1 resizes one record and ramps byte values in others, and step 2 waits on the
 * countdown word at +0x80. Step 3 ramps more records, passes the strip records to
 * BO1_StageNamePopupDissolver and closes one record until the entity destroys itself. Pointers
 * into the chain are kept at +0x7c, +0x84, +0x88 and +0x8c, and most paths end by printing the
 * step and substep with FntPrint.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static unsafe partial class SoTN_bo1 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BO1_EntityStageNamePopup(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if the IMemory passed in is not a PSMemory.
        PSMemory ms = (PSMemory)m;
        // Reserves a 0xa8-byte frame; RA and S0–S4 go into its top words and are restored at
        // block_78 before the method returns.
        c.SP -= 0xa8u;
        ms.WriteU32(c.SP + 0x98, c.S2);
        // S2 holds the entity pointer for the rest of the method; S registers are callee-saved
        // under the MIPS convention this code follows, so it survives the calls below.
        c.S2 = c.A0;
        ms.WriteU32(c.SP + 0xa4, c.RA);
        ms.WriteU32(c.SP + 0xa0, c.S4);
        ms.WriteU32(c.SP + 0x9c, c.S3);
        ms.WriteU32(c.SP + 0x94, c.S1);
        ms.WriteU32(c.SP + 0x90, c.S0);
        // Branches on the step: 1 goes straight to the substep table, 0 runs setup at block_1, 2
        // goes to block_7, 3 to block_8, and any other value only prints.
        c.A0 = ms.ReadU16(c.S2 + 0x2c);
        c.A2 = 0x0001u;
        if (c.A0 == c.A2) {
            c.V0 = c.A0 < 0x0002u ? 1u : 0;
        } else {
            c.V0 = c.A0 < 0x0002u ? 1u : 0;
            if (c.V0 == 0u) {
                c.A1 = 0x0002u;
            } else {
                c.A1 = 0x0002u;
                if (c.A0 != 0u) {
                    goto block_15;
                }
                goto block_1;
            }
            if (c.A0 == c.A1) {
                c.V0 = 0x0003u;
                goto block_7;
            }
            c.V0 = 0x0003u;
            if (c.A0 != c.V0) {
                goto block_15;
            }
            goto block_8;
            // Setup gives up and destroys the entity when the word at 0x80087914 or the byte at
            // 0x8003BDEE is nonzero; step 1 substep 4 sets that byte to 1, so while it stays set a
            // newly spawned entity of this kind destroys itself on its first frame.
            block_1:
            c.V0 = 0x8008_0000u;
            c.V0 = ms.ReadU32(c.V0 + 0x7914u);
            if (c.V0 != 0u) {
                goto block_14;
            }
            c.V0 = 0x8004_0000u;
            c.V0 = ms.ReadU8(c.V0 - 0x4212u);
            if (c.V0 != 0u) {
                goto block_14;
            }
            c.A0 = 0x8018_0000u;
            c.A0 = c.A0 + 0xabc;
            c.RA = 0x801AEDD0;
            BO1_InitializeEntity(c, m);
            // Indirect call through the function pointer stored at 0x8003C7B8, with A0 = 4 and A1
            // = 0x57; the result comes back in V0.
            c.A0 = 0x00000004u;
            c.V0 = 0x8004_0000u;
            c.V0 = ms.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x00000057u;
            c.RA = 0x801AEDE8;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the result's low 16 bits, so 0xFFFF becomes 0xFFFFFFFF (-1) and sends
            // the entity to DestroyEntity_bo1 before any chain is stored.
            c.V0 = c.V0 << 0x10;
            c.A0 = unchecked((uint)((int)c.V0 >> 0x10));
            c.V0 = 0xffffffffu;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto block_14;
            }
            // Multiplies the index by 0x34 with shifts and adds, ((3n << 2) + n) << 2 = 52n; for n
            // = 3 that is 0x9C, giving a chain head of 0x80086FEC + 0x9C = 0x80087088.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x8008_0000u;
            c.V1 = c.V1 + 0x6fec;
            c.S0 = c.V0 + c.V1;
            // Keeps the index at +0x64 and the head at +0x7c, and ORs 0x00800000 into the word at
            // +0x34, leaving its other bits as they were.
            c.V0 = ms.ReadU32(c.S2 + 0x34);
            c.V1 = 0x00800000u;
            ms.WriteU32(c.S2 + 0x64, c.A0);
            ms.WriteU32(c.S2 + 0x7c, c.S0);
            c.V0 = c.V0 | c.V1;
            // A zero head skips the walk, but the updated +0x34 word is still stored.
            if (c.S0 == 0u) {
                ms.WriteU32(c.S2 + 0x34, c.V0);
            } else {
                ms.WriteU32(c.S2 + 0x34, c.V0);
                c.V0 = 0x00000008u;
                // Follows each record's first word to the next record, setting its halfword at
                // +0x32 to 8 until a null link ends the chain.
                do {
                    Interrupts.Poll(c, m);
                    ms.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    c.S0 = ms.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // From here setup walks a fixed 87 records past the head and never checks the links,
            // so the chain must be at least that long. This loop runs twice, with S1 becoming 1
            // and then 2, where 2 < 2 fails, and fills two records per pass.
            c.S0 = ms.ReadU32(c.S2 + 0x7c);
            c.S1 = 0x00000000u;
            c.S3 = 0x00000011u;
            c.T7 = 0x0000019fu;
            c.T2 = 0x00000004u;
            c.T1 = 0x00000078u;
            c.T0 = 0x00000028u;
            c.A3 = 0x0000000cu;
            c.A2 = 0x0000009du;
            c.A1 = 0x00000080u;
            c.A0 = 0x000000c5u;
            c.V1 = 0x00000008u;
            c.V0 = 0x000000c0u;
            while (true) {
                Interrupts.Poll(c, m);
                // +0x26 gets 0xC0 - S1: 0xC0 on the first pass and 0xBF on the second, because V0
                // is reset to 0xC0 before each repeat.
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 0x00000001u;
                c.T4 = 0x0000007cu;
                c.T6 = 0x00000040u;
                c.T3 = 0x00000068u;
                // The same value goes into paired halfwords: 0x8 with 0x20, 0x14 with 0x2c, 0xa
                // with 0x16 and 0x22 with 0x2e. The first record of each pair gets 0x0C and 0x80
                // at 0x8 and 0x14, the second gets 0x80 and 0xF4, and both get 0x9D and 0xC5 at
                // 0xa and 0x22.
                ms.WriteU16(c.S0 + 0x1a, (ushort)c.S3);
                ms.WriteU16(c.S0 + 0xe, (ushort)c.T7);
                ms.WriteU8(c.S0 + 0x24, (byte)c.T2);
                ms.WriteU8(c.S0 + 0xc, (byte)c.T2);
                ms.WriteU8(c.S0 + 0x30, (byte)c.T1);
                ms.WriteU8(c.S0 + 0x18, (byte)c.T1);
                ms.WriteU8(c.S0 + 0x19, (byte)0x00000000u);
                ms.WriteU8(c.S0 + 0xd, (byte)0x00000000u);
                ms.WriteU8(c.S0 + 0x31, (byte)c.T0);
                ms.WriteU8(c.S0 + 0x25, (byte)c.T0);
                ms.WriteU16(c.S0 + 0x8, (ushort)c.A3);
                ms.WriteU16(c.S0 + 0x20, (ushort)c.A3);
                ms.WriteU16(c.S0 + 0xa, (ushort)c.A2);
                ms.WriteU16(c.S0 + 0x16, (ushort)c.A2);
                ms.WriteU16(c.S0 + 0x14, (ushort)c.A1);
                ms.WriteU16(c.S0 + 0x2c, (ushort)c.A1);
                ms.WriteU16(c.S0 + 0x22, (ushort)c.A0);
                ms.WriteU16(c.S0 + 0x2e, (ushort)c.A0);
                ms.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                ms.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                c.S0 = ms.ReadU32(c.S0);
                c.T5 = 0x000000f4u;
                ms.WriteU16(c.S0 + 0x1a, (ushort)c.S3);
                ms.WriteU16(c.S0 + 0xe, (ushort)c.T7);
                ms.WriteU8(c.S0 + 0x24, (byte)c.V1);
                ms.WriteU8(c.S0 + 0xc, (byte)c.V1);
                ms.WriteU8(c.S0 + 0x30, (byte)c.T4);
                ms.WriteU8(c.S0 + 0x18, (byte)c.T4);
                ms.WriteU8(c.S0 + 0x19, (byte)c.T6);
                ms.WriteU8(c.S0 + 0xd, (byte)c.T6);
                ms.WriteU8(c.S0 + 0x31, (byte)c.T3);
                ms.WriteU8(c.S0 + 0x25, (byte)c.T3);
                ms.WriteU16(c.S0 + 0x8, (ushort)c.A1);
                ms.WriteU16(c.S0 + 0x20, (ushort)c.A1);
                ms.WriteU16(c.S0 + 0xa, (ushort)c.A2);
                ms.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = c.S1 < 0x00000002u ? 1u : 0;
                ms.WriteU16(c.S0 + 0x16, (ushort)c.A2);
                ms.WriteU16(c.S0 + 0x14, (ushort)c.T5);
                ms.WriteU16(c.S0 + 0x2c, (ushort)c.T5);
                ms.WriteU16(c.S0 + 0x22, (ushort)c.A0);
                ms.WriteU16(c.S0 + 0x2e, (ushort)c.A0);
                ms.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                c.S0 = ms.ReadU32(c.S0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V0 = 0x000000c0u;
            }
            c.V0 = 0x000000c0u;
            c.S1 = 0x00000000u;
            c.T8 = 0x00000011u;
            c.S4 = 0x0000019fu;
            c.T2 = 0x00000011u;
            c.A2 = 0x0000019du;
            c.V0 = 0x00000004u;
            // +0x88 keeps the fifth record. It and the sixth are filled like the first pair, but
            // with 0x19D at +0xe and 0xBF at +0x26; step 1 substeps 2 to 4 later rewrite exactly
            // these two.
            ms.WriteU32(c.S2 + 0x88, c.S0);
            ms.WriteU8(c.S0 + 0x24, (byte)c.V0);
            ms.WriteU8(c.S0 + 0xc, (byte)c.V0);
            c.V0 = 0x00000078u;
            c.T1 = 0x00000028u;
            c.A1 = 0x0000000cu;
            c.A0 = 0x0000009du;
            ms.WriteU8(c.S0 + 0x30, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x18, (byte)c.V0);
            c.V0 = 0x00000080u;
            c.V1 = 0x000000c5u;
            c.T0 = 0x000000bfu;
            c.A3 = 0x00000008u;
            ms.WriteU16(c.S0 + 0x1a, (ushort)c.T2);
            ms.WriteU16(c.S0 + 0xe, (ushort)c.A2);
            ms.WriteU8(c.S0 + 0x19, (byte)0x00000000u);
            ms.WriteU8(c.S0 + 0xd, (byte)0x00000000u);
            ms.WriteU8(c.S0 + 0x31, (byte)c.T1);
            ms.WriteU8(c.S0 + 0x25, (byte)c.T1);
            ms.WriteU16(c.S0 + 0x8, (ushort)c.A1);
            ms.WriteU16(c.S0 + 0x20, (ushort)c.A1);
            ms.WriteU16(c.S0 + 0xa, (ushort)c.A0);
            ms.WriteU16(c.S0 + 0x16, (ushort)c.A0);
            ms.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            ms.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            ms.WriteU16(c.S0 + 0x22, (ushort)c.V1);
            ms.WriteU16(c.S0 + 0x2e, (ushort)c.V1);
            ms.WriteU16(c.S0 + 0x26, (ushort)c.T0);
            ms.WriteU16(c.S0 + 0x32, (ushort)c.A3);
            c.S0 = ms.ReadU32(c.S0);
            c.T7 = 0x0000000cu;
            ms.WriteU16(c.S0 + 0xe, (ushort)c.A2);
            c.A2 = 0x00000008u;
            ms.WriteU16(c.S0 + 0x1a, (ushort)c.T2);
            ms.WriteU8(c.S0 + 0x24, (byte)c.A2);
            ms.WriteU8(c.S0 + 0xc, (byte)c.A2);
            ms.WriteU8(c.S0 + 0x30, (byte)c.T4);
            ms.WriteU8(c.S0 + 0x18, (byte)c.T4);
            ms.WriteU8(c.S0 + 0x19, (byte)c.T6);
            ms.WriteU8(c.S0 + 0xd, (byte)c.T6);
            ms.WriteU8(c.S0 + 0x31, (byte)c.T3);
            ms.WriteU8(c.S0 + 0x25, (byte)c.T3);
            ms.WriteU16(c.S0 + 0x8, (ushort)c.V0);
            ms.WriteU16(c.S0 + 0x20, (ushort)c.V0);
            ms.WriteU16(c.S0 + 0xa, (ushort)c.A0);
            ms.WriteU16(c.S0 + 0x16, (ushort)c.A0);
            ms.WriteU16(c.S0 + 0x14, (ushort)c.T5);
            ms.WriteU16(c.S0 + 0x2c, (ushort)c.T5);
            ms.WriteU16(c.S0 + 0x22, (ushort)c.V1);
            ms.WriteU16(c.S0 + 0x2e, (ushort)c.V1);
            ms.WriteU16(c.S0 + 0x26, (ushort)c.T0);
            ms.WriteU16(c.S0 + 0x32, (ushort)c.A3);
            c.S0 = ms.ReadU32(c.S0);
            c.S3 = 0x00000080u;
            // +0x84 keeps the seventh record, which step 1 reshapes in substeps 0 and 1 and step 3
            // closes in substep 3.
            ms.WriteU32(c.S2 + 0x84, c.S0);
            ms.WriteU8(c.S0 + 0xc, (byte)0x00000000u);
            // Writing a byte and reading it back just puts 0 in V1 and 0x40 in A0 for the +0x24
            // and +0x30 stores further down.
            c.V1 = ms.ReadU8(c.S0 + 0xc);
            c.A3 = 0x00000004u;
            ms.WriteU8(c.S0 + 0x18, (byte)c.T6);
            c.A0 = ms.ReadU8(c.S0 + 0x18);
            c.V0 = 0x00000003u;
            ms.WriteU8(c.S0 + 0x7, (byte)c.V0);
            c.V0 = 0x0000001au;
            ms.WriteU16(c.S0 + 0x1a, (ushort)c.V0);
            c.V0 = 0x0000015fu;
            ms.WriteU16(c.S0 + 0xe, (ushort)c.V0);
            c.V0 = 0x000000c0u;
            ms.WriteU8(c.S0 + 0xd, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.V0 = 0x000000ffu;
            ms.WriteU8(c.S0 + 0x25, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x31, (byte)c.V0);
            c.V0 = 0x0000009bu;
            ms.WriteU16(c.S0 + 0xa, (ushort)c.V0);
            ms.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = 0x000000c7u;
            ms.WriteU16(c.S0 + 0x22, (ushort)c.V0);
            ms.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
            c.V0 = 0x00000010u;
            ms.WriteU16(c.S0 + 0x8, (ushort)c.A1);
            ms.WriteU16(c.S0 + 0x20, (ushort)c.A1);
            ms.WriteU16(c.S0 + 0x14, (ushort)c.T5);
            ms.WriteU16(c.S0 + 0x2c, (ushort)c.T5);
            // Fills bytes +0x4..+0x7 with 0x10, 0x28, 0 and the 3 stored at +0x7 above, then reads
            // them back as one word so all four can be copied to +0x10 in one store. Bytes
            // +0x1c..+0x1e get 8, 0, 0x38 and are copied to +0x28 the same way, along with
            // whatever +0x1f holds.
            ms.WriteU8(c.S0 + 0x4, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x5, (byte)c.T1);
            ms.WriteU8(c.S0 + 0x24, (byte)c.V1);
            ms.WriteU8(c.S0 + 0x30, (byte)c.A0);
            ms.WriteU8(c.S0 + 0x6, (byte)0x00000000u);
            c.V1 = ms.ReadU32(c.S0 + 0x4);
            c.V0 = 0x00000038u;
            ms.WriteU8(c.S0 + 0x1c, (byte)c.A2);
            ms.WriteU8(c.S0 + 0x1d, (byte)0x00000000u);
            ms.WriteU8(c.S0 + 0x1e, (byte)c.V0);
            c.A0 = ms.ReadU32(c.S0 + 0x1c);
            c.V0 = 0x000000b0u;
            ms.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = 0x0000001du;
            ms.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            ms.WriteU32(c.S0 + 0x10, c.V1);
            ms.WriteU32(c.S0 + 0x28, c.A0);
            c.S0 = ms.ReadU32(c.S0);
            c.A2 = 0x00000078u;
            // +0x8c keeps the eighth record, the first of the 80 strips built by the next two
            // loops. Step 3 later passes every record from here to the end of the chain to
            // BO1_StageNamePopupDissolver.
            ms.WriteU32(c.S2 + 0x8c, c.S0);
            c.V1 = c.S1 + 0x0000009du;
            while (true) {
                Interrupts.Poll(c, m);
                // Each of the 40 passes, i = 0..39, writes 0x9D+i at +0xa/+0x16, 0x9E+i at
                // +0x22/+0x2e, byte i at +0xd/+0x19 and i+1 at +0x25/+0x31. For i = 5 that is
                // 0xA2, 0xA3, 5 and 6. The words at +0x4, +0x10, +0x1c and +0x28 all get 0x78,
                // 0x78, 0xA8 in their low three bytes.
                c.A0 = c.S1 + 0x0000009eu;
                c.A1 = c.S1;
                c.V0 = c.S1 + 0x00000001u;
                c.S1 = c.V0;
                c.V0 = c.S1;
                ms.WriteU8(c.S0 + 0x31, (byte)c.V0);
                ms.WriteU8(c.S0 + 0x25, (byte)c.V0);
                c.V0 = 0x000000a8u;
                ms.WriteU16(c.S0 + 0xa, (ushort)c.V1);
                ms.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                ms.WriteU8(c.S0 + 0x4, (byte)c.A2);
                ms.WriteU8(c.S0 + 0x5, (byte)c.A2);
                ms.WriteU8(c.S0 + 0x6, (byte)c.V0);
                c.V1 = ms.ReadU32(c.S0 + 0x4);
                ms.WriteU16(c.S0 + 0x22, (ushort)c.A0);
                ms.WriteU16(c.S0 + 0x2e, (ushort)c.A0);
                c.A0 = ms.ReadU32(c.S0 + 0x4);
                ms.WriteU8(c.S0 + 0x19, (byte)c.A1);
                ms.WriteU8(c.S0 + 0xd, (byte)c.A1);
                c.A1 = ms.ReadU32(c.S0 + 0x4);
                c.V0 = 0x000000c0u;
                ms.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = c.S1 < 0x00000028u ? 1u : 0;
                ms.WriteU16(c.S0 + 0x1a, (ushort)c.T8);
                ms.WriteU16(c.S0 + 0xe, (ushort)c.S4);
                ms.WriteU16(c.S0 + 0x8, (ushort)c.T7);
                ms.WriteU16(c.S0 + 0x20, (ushort)c.T7);
                ms.WriteU16(c.S0 + 0x14, (ushort)c.S3);
                ms.WriteU16(c.S0 + 0x2c, (ushort)c.S3);
                ms.WriteU8(c.S0 + 0xc, (byte)c.A3);
                ms.WriteU8(c.S0 + 0x24, (byte)c.A3);
                ms.WriteU8(c.S0 + 0x30, (byte)c.A2);
                ms.WriteU8(c.S0 + 0x18, (byte)c.A2);
                ms.WriteU16(c.S0 + 0x32, (ushort)c.T7);
                ms.WriteU32(c.S0 + 0x10, c.V1);
                ms.WriteU32(c.S0 + 0x1c, c.A0);
                ms.WriteU32(c.S0 + 0x28, c.A1);
                c.S0 = ms.ReadU32(c.S0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.S1 + 0x0000009du;
            }
            c.V1 = c.S1 + 0x0000009du;
            c.S1 = 0x00000000u;
            c.T4 = 0x00000011u;
            c.T3 = 0x00000080u;
            c.T2 = 0x000000f4u;
            c.T1 = 0x00000008u;
            c.T0 = 0x0000007cu;
            c.A3 = 0x00000078u;
            c.V1 = c.S1 + 0x0000009du;
            // The second 40 strips reuse the rows 0x9D+i and 0x9E+i but take bytes i+0x40 and
            // i+0x41. They also use 0x80 and 0xF4 at the paired 0x8 and 0x14 fields, where the
            // first run used 0x0C and 0x80, and put 0x0C in +0x32.
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 0x0000009eu;
                c.A1 = c.S1 + 0x00000040u;
                c.V0 = 0x0000019fu;
                ms.WriteU16(c.S0 + 0xe, (ushort)c.V0);
                c.V0 = 0x000000a8u;
                ms.WriteU16(c.S0 + 0xa, (ushort)c.V1);
                ms.WriteU16(c.S0 + 0x16, (ushort)c.V1);
                ms.WriteU8(c.S0 + 0x4, (byte)c.A3);
                ms.WriteU8(c.S0 + 0x5, (byte)c.A3);
                ms.WriteU8(c.S0 + 0x6, (byte)c.V0);
                c.V1 = ms.ReadU32(c.S0 + 0x4);
                c.A2 = c.S1 + 0x00000041u;
                ms.WriteU16(c.S0 + 0x22, (ushort)c.A0);
                ms.WriteU16(c.S0 + 0x2e, (ushort)c.A0);
                c.A0 = ms.ReadU32(c.S0 + 0x4);
                c.S1 = c.S1 + 0x00000001u;
                ms.WriteU8(c.S0 + 0x19, (byte)c.A1);
                ms.WriteU8(c.S0 + 0xd, (byte)c.A1);
                c.A1 = ms.ReadU32(c.S0 + 0x4);
                c.V0 = 0x000000c0u;
                ms.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = 0x0000000cu;
                ms.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.V0 = c.S1 < 0x00000028u ? 1u : 0;
                ms.WriteU16(c.S0 + 0x1a, (ushort)c.T4);
                ms.WriteU16(c.S0 + 0x8, (ushort)c.T3);
                ms.WriteU16(c.S0 + 0x20, (ushort)c.T3);
                ms.WriteU16(c.S0 + 0x14, (ushort)c.T2);
                ms.WriteU16(c.S0 + 0x2c, (ushort)c.T2);
                ms.WriteU8(c.S0 + 0xc, (byte)c.T1);
                ms.WriteU8(c.S0 + 0x24, (byte)c.T1);
                ms.WriteU8(c.S0 + 0x30, (byte)c.T0);
                ms.WriteU8(c.S0 + 0x18, (byte)c.T0);
                ms.WriteU8(c.S0 + 0x31, (byte)c.A2);
                ms.WriteU8(c.S0 + 0x25, (byte)c.A2);
                ms.WriteU32(c.S0 + 0x10, c.V1);
                ms.WriteU32(c.S0 + 0x1c, c.A0);
                ms.WriteU32(c.S0 + 0x28, c.A1);
                c.S0 = ms.ReadU32(c.S0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.S1 + 0x0000009du;
            }
            c.V1 = c.S1 + 0x0000009du;
            c.V0 = 0x00000020u;
            // Arms the +0x80 countdown with 32 for substep 0. Execution then falls through into
            // the substep dispatch in this same call.
            ms.WriteU32(c.S2 + 0x80, c.V0);
        }
        // Substeps 0–4 pick a word from a table at 0x801A0CA4 + 4*substep; substep 3, for example,
        // reads 0x801A0CB0. A substep of 5 or more skips to the prints.
        c.V1 = ms.ReadU16(c.S2 + 0x2e);
        c.V0 = c.V1 < 0x00000005u ? 1u : 0;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto block_15;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801A_0000u;
        c.At = c.At + c.V0;
        c.V0 = ms.ReadU32(c.At + 0xca4);
        switch (c.V0) {
            case 0x801af29c:
                goto block_21;
            case 0x801af2ec:
                goto block_22;
            case 0x801af384:
                goto block_23;
            case 0x801af414:
                goto block_24;
            case 0x801af58c:
                goto block_26;
            // A table word that matches none of the listed targets is called through
            // Dispatcher.Call, and the method returns as soon as that call does.
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
        }
        // Substep 0 waits while +0x80 is nonzero, decrementing and storing it, so the 32 from
        // setup gives 32 frames. On the frame it reads 0, the seventh record's 0x8/0x14/0x20/0x2c
        // halfwords become 0x80, its 0xa/0x16/0x22/0x2e halfwords become 0xB1, +0x32 becomes 0x15,
        // and the substep advances.
        block_21:
        c.V0 = ms.ReadU32(c.S2 + 0x80);
        if (c.V0 == 0u) {
            c.V0 = c.V0 - 0x00000001u;
        } else {
            c.V0 = c.V0 - 0x00000001u;
            ms.WriteU32(c.S2 + 0x80, c.V0);
            goto block_15;
        }
        c.S0 = ms.ReadU32(c.S2 + 0x84);
        c.V0 = 0x00000080u;
        ms.WriteU16(c.S0 + 0x20, (ushort)c.V0);
        ms.WriteU16(c.S0 + 0x8, (ushort)c.V0);
        ms.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
        ms.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = 0x000000b1u;
        ms.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        ms.WriteU16(c.S0 + 0xa, (ushort)c.V0);
        ms.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
        ms.WriteU16(c.S0 + 0x22, (ushort)c.V0);
        c.V0 = 0x00000015u;
        ms.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        goto block_33;
        // Substep 1 moves the seventh record outward once per frame and sets A0 to 1 if anything
        // moved. While signed +0xa is at least 0x9C, it subtracts 4 there and at +0x16 and adds 4
        // at +0x22/+0x2e; from 177 that takes 6 frames, ending at 153 and 201.
        block_22:
        c.S0 = ms.ReadU32(c.S2 + 0x84);
        c.V0 = unchecked((uint)(short)ms.ReadU16(c.S0 + 0xa));
        c.V1 = c.V0;
        c.V0 = (int)c.V0 < 0x0000009c ? 1u : 0u;
        if (c.V0 != 0u) {
            c.A0 = 0x00000000u;
        } else {
            c.A0 = 0x00000000u;
            c.A0 = 0x00000001u;
            c.V0 = ms.ReadU16(c.S0 + 0x22);
            c.V1 = c.V1 - 0x00000004u;
            ms.WriteU16(c.S0 + 0xa, (ushort)c.V1);
            ms.WriteU16(c.S0 + 0x16, (ushort)c.V1);
            c.V0 = c.V0 + 0x00000004u;
            ms.WriteU16(c.S0 + 0x22, (ushort)c.V0);
            ms.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
        }
        // While +0x8 is at least 13, it subtracts 8 there and at +0x20 and adds 8 at +0x14/+0x2c.
        // From 128 that takes 15 frames, ending at 8 and 248.
        c.V0 = unchecked((uint)(short)ms.ReadU16(c.S0 + 0x8));
        c.V1 = c.V0;
        c.V0 = (int)c.V0 < 0x0000000d ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = c.A0 & 0x000000ffu;
        } else {
            c.V0 = c.A0 & 0x000000ffu;
            c.A0 = c.A0 | 0x00000001u;
            c.V0 = ms.ReadU16(c.S0 + 0x14);
            c.V1 = c.V1 - 0x00000008u;
            ms.WriteU16(c.S0 + 0x8, (ushort)c.V1);
            ms.WriteU16(c.S0 + 0x20, (ushort)c.V1);
            c.V0 = c.V0 + 0x00000008u;
            ms.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            ms.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            c.V0 = c.A0 & 0x000000ffu;
        }
        // The first frame on which neither value moved clears +0x80, +0x90 and +0x92 and advances
        // the substep.
        if (c.V0 != 0u) {
            goto block_15;
        }
        c.V0 = ms.ReadU16(c.S2 + 0x2e);
        ms.WriteU32(c.S2 + 0x80, 0x00000000u);
        ms.WriteU16(c.S2 + 0x90, (ushort)0x0000);
        ms.WriteU16(c.S2 + 0x92, (ushort)0x0000);
        goto block_34;
        // Substep 2 adds 3 to the counter at +0x90 and writes its low byte into the twelve bytes
        // +0x4..+0x6, +0x10..+0x12, +0x1c..+0x1e and +0x28..+0x2a of the two records from +0x88,
        // with 0x75 at +0x32. From 0 it reaches 129 on the 43rd frame, which advances the substep;
        // that frame still writes 129.
        block_23:
        c.V0 = ms.ReadU16(c.S2 + 0x90);
        c.V0 = c.V0 + 0x00000003u;
        ms.WriteU16(c.S2 + 0x90, (ushort)c.V0);
        c.V0 = c.V0 << 0x10;
        c.V0 = unchecked((uint)((int)c.V0 >> 0x10));
        c.V0 = (int)c.V0 < 0x00000080 ? 1u : 0u;
        if (c.V0 != 0u) {
            c.S1 = 0x00000000u;
        } else {
            c.S1 = 0x00000000u;
            c.V0 = ms.ReadU16(c.S2 + 0x2e);
            c.V0 = c.V0 + 0x00000001u;
            ms.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
        }
        c.S0 = ms.ReadU32(c.S2 + 0x88);
        c.V1 = 0x00000075u;
        ms.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        // +0x32 is set on the next record only when another pass follows, so the record after the
        // pair is left untouched.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = ms.ReadU8(c.S2 + 0x90);
            c.S1 = c.S1 + 0x00000001u;
            ms.WriteU8(c.S0 + 0x2a, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x29, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x28, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x1e, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x1d, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x1c, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x12, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x11, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x10, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x6, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x5, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x4, (byte)c.V0);
            c.V0 = c.S1 < 0x00000002u ? 1u : 0;
            c.S0 = ms.ReadU32(c.S0);
            if (c.V0 == 0u) {
                goto block_15;
            }
            ms.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        }
        // Substep 3 lowers +0x90 by 2, resetting it to 0 once bit 15 is set, and writes it into
        // the +0x88 pair with 0x35 at +0x32.
        block_24:
        c.V0 = ms.ReadU16(c.S2 + 0x90);
        c.V0 = c.V0 - 0x00000002u;
        ms.WriteU16(c.S2 + 0x90, (ushort)c.V0);
        c.V0 = c.V0 << 0x10;
        if ((int)c.V0 >= 0) {
            c.S1 = 0x00000000u;
        } else {
            c.S1 = 0x00000000u;
            ms.WriteU16(c.S2 + 0x90, (ushort)0x0000);
        }
        c.S0 = ms.ReadU32(c.S2 + 0x88);
        c.V1 = 0x00000035u;
        do {
            Interrupts.Poll(c, m);
            ms.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.V0 = ms.ReadU8(c.S2 + 0x90);
            c.S1 = c.S1 + 0x00000001u;
            ms.WriteU8(c.S0 + 0x2a, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x29, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x28, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x1e, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x1d, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x1c, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x12, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x11, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x10, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x6, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x5, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x4, (byte)c.V0);
            c.V0 = c.S1 < 0x00000002u ? 1u : 0;
            c.S0 = ms.ReadU32(c.S0);
        } while (c.V0 != 0u);
        // While +0x90 is nonzero, +0x92 becomes 0x80 - +0x90, so 127 gives 1; once +0x90 is 0,
        // +0x92 rises by 4 instead. From 129, +0x90 reaches 1 after 64 frames with +0x92 at 127.
        // On the next frame +0x90 is reset to 0, and +0x92 becomes 131, is capped at 0x80 and the
        // substep advances.
        c.V0 = unchecked((uint)(short)ms.ReadU16(c.S2 + 0x90));
        if (c.V0 == 0u) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = 0x00000080u;
            c.V0 = c.V0 - c.V1;
            goto block_38;
        }
        c.V0 = ms.ReadU16(c.S2 + 0x92);
        c.V0 = c.V0 + 0x00000004u;
        block_38:
        ms.WriteU16(c.S2 + 0x92, (ushort)c.V0);
        c.V0 = unchecked((uint)(short)ms.ReadU16(c.S2 + 0x92));
        c.V0 = (int)c.V0 < 0x00000080 ? 1u : 0u;
        if (c.V0 != 0u) {
            c.S1 = 0x00000000u;
        } else {
            c.S1 = 0x00000000u;
            c.V0 = ms.ReadU16(c.S2 + 0x2e);
            c.V1 = 0x00000080u;
            ms.WriteU16(c.S2 + 0x92, (ushort)c.V1);
            c.V0 = c.V0 + 0x00000001u;
            ms.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
        }
        // The first two records of the chain get +0x92's low byte with 0x35 at +0x32, and the two
        // after them get it with 0x15.
        c.S0 = ms.ReadU32(c.S2 + 0x7c);
        c.V1 = 0x00000035u;
        do {
            Interrupts.Poll(c, m);
            ms.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.V0 = ms.ReadU8(c.S2 + 0x92);
            c.S1 = c.S1 + 0x00000001u;
            ms.WriteU8(c.S0 + 0x2a, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x29, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x28, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x1e, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x1d, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x1c, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x12, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x11, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x10, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x6, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x5, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x4, (byte)c.V0);
            c.V0 = c.S1 < 0x00000002u ? 1u : 0;
            c.S0 = ms.ReadU32(c.S0);
        } while (c.V0 != 0u);
        c.S1 = 0x00000000u;
        c.V1 = 0x00000015u;
        ms.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = ms.ReadU8(c.S2 + 0x92);
            c.S1 = c.S1 + 0x00000001u;
            ms.WriteU8(c.S0 + 0x2a, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x29, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x28, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x1e, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x1d, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x1c, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x12, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x11, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x10, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x6, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x5, (byte)c.V0);
            ms.WriteU8(c.S0 + 0x4, (byte)c.V0);
            c.V0 = c.S1 < 0x00000002u ? 1u : 0;
            c.S0 = ms.ReadU32(c.S0);
            if (c.V0 == 0u) {
                goto block_15;
            }
            ms.WriteU16(c.S0 + 0x32, (ushort)c.V1);
        }
        // Substep 4 puts 8 at +0x32 of the fifth record, arms a 64-frame countdown and moves to
        // step 2 substep 0. It also sets to 1 the byte at 0x8003BDEE that setup tests.
        block_26:
        c.S0 = ms.ReadU32(c.S2 + 0x88);
        c.V0 = 0x00000008u;
        ms.WriteU16(c.S0 + 0x32, (ushort)c.V0);
        c.V0 = 0x00000040u;
        ms.WriteU32(c.S2 + 0x80, c.V0);
        c.V0 = 0x00000002u;
        ms.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
        c.V0 = 0x00000001u;
        ms.WriteU16(c.S2 + 0x2e, (ushort)0x0000);
        c.At = 0x8004_0000u;
        ms.WriteU8(c.At - 0x4212u, (byte)c.V0);
        goto block_15;
        // Step 2 decrements and stores +0x80, so a start of 64 waits 64 frames before step 3
        // substep 0 begins. A 0 on entry wraps to 0xFFFFFFFF and keeps counting.
        block_7:
        c.V0 = ms.ReadU32(c.S2 + 0x80);
        c.V0 = c.V0 - 0x00000001u;
        if (c.V0 != 0u) {
            ms.WriteU32(c.S2 + 0x80, c.V0);
            goto block_15;
        }
        ms.WriteU32(c.S2 + 0x80, c.V0);
        c.V0 = 0x00000003u;
        ms.WriteU16(c.S2 + 0x2e, (ushort)0x0000);
        ms.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
        goto block_15;
        // Step 3 dispatches on the substep: 0 goes to block_9, 1 to the code after this block, 2
        // to block_10, 3 to block_13, and anything else only prints. A2 still holds 1, A1 2 and A0
        // the step value 3 from the checks at the top.
        block_8:
        c.V1 = ms.ReadU16(c.S2 + 0x2e);
        if (c.V1 == c.A2) {
            c.V0 = c.V1 < 0x00000002u ? 1u : 0;
        } else {
            c.V0 = c.V1 < 0x00000002u ? 1u : 0;
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.S1 = 0x00000000u;
                    goto block_9;
                }
                c.S1 = 0x00000000u;
                goto block_15;
            }
            if (c.V1 == c.A1) {
                goto block_10;
            }
            if (c.V1 != c.A0) {
                goto block_15;
            }
            goto block_13;
            // Substep 0 writes +0x92 into the third and fourth records, two hops from +0x7c, with
            // 0x15 at +0x32, and only then lowers +0x92 by 4. From 128 it reaches 0 after 32
            // frames; on the 33rd it goes negative, which resets it to 0 and advances the substep.
            block_9:
            c.S0 = ms.ReadU32(c.S2 + 0x7c);
            c.S0 = ms.ReadU32(c.S0);
            c.V1 = 0x00000015u;
            c.S0 = ms.ReadU32(c.S0);
            do {
                Interrupts.Poll(c, m);
                ms.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                c.V0 = ms.ReadU8(c.S2 + 0x92);
                c.S1 = c.S1 + 0x00000001u;
                ms.WriteU8(c.S0 + 0x2a, (byte)c.V0);
                ms.WriteU8(c.S0 + 0x29, (byte)c.V0);
                ms.WriteU8(c.S0 + 0x28, (byte)c.V0);
                ms.WriteU8(c.S0 + 0x1e, (byte)c.V0);
                ms.WriteU8(c.S0 + 0x1d, (byte)c.V0);
                ms.WriteU8(c.S0 + 0x1c, (byte)c.V0);
                ms.WriteU8(c.S0 + 0x12, (byte)c.V0);
                ms.WriteU8(c.S0 + 0x11, (byte)c.V0);
                ms.WriteU8(c.S0 + 0x10, (byte)c.V0);
                ms.WriteU8(c.S0 + 0x6, (byte)c.V0);
                ms.WriteU8(c.S0 + 0x5, (byte)c.V0);
                ms.WriteU8(c.S0 + 0x4, (byte)c.V0);
                c.V0 = c.S1 < 0x00000002u ? 1u : 0;
                c.S0 = ms.ReadU32(c.S0);
            } while (c.V0 != 0u);
            c.V0 = ms.ReadU16(c.S2 + 0x92);
            c.V0 = c.V0 - 0x00000004u;
            ms.WriteU16(c.S2 + 0x92, (ushort)c.V0);
            c.V0 = c.V0 << 0x10;
            if ((int)c.V0 >= 0) {
                goto block_15;
            }
            c.V0 = ms.ReadU16(c.S2 + 0x2e);
            ms.WriteU16(c.S2 + 0x92, (ushort)0x0000);
            goto block_34;
        }
        // Substep 1 sets +0x32 to 8 on the first four records; S1 is tested before each increment,
        // so writes happen for S1 = 1, 2, 3 and 4.
        c.S0 = ms.ReadU32(c.S2 + 0x7c);
        c.S1 = 0x00000000u;
        c.V1 = 0x00000008u;
        c.S1 = c.S1 + 0x00000001u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.S1 < 0x00000004u ? 1u : 0;
            ms.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.S0 = ms.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.S1 = c.S1 + 0x00000001u;
        }
        c.S1 = c.S1 + 0x00000001u;
        // Refills the 80 strips from +0x8c in four runs of 20. Each of the words at
        // +0x4/+0x10/+0x1c/+0x28 gets 0x80 in its low three bytes, +0x1f gets Random_bo1's result
        // & 3 (0..3), +0x2b gets 0 and +0x32 gets 0x35.
        c.S0 = ms.ReadU32(c.S2 + 0x8c);
        c.S1 = 0x00000000u;
        c.S3 = 0x00000080u;
        c.S4 = 0x00000035u;
        c.A1 = c.S1 << 2;
        while (true) {
            Interrupts.Poll(c, m);
            ms.WriteU8(c.S0 + 0x4, (byte)c.S3);
            ms.WriteU8(c.S0 + 0x5, (byte)c.S3);
            ms.WriteU8(c.S0 + 0x6, (byte)c.S3);
            c.V0 = ms.ReadU32(c.S0 + 0x4);
            c.V1 = ms.ReadU32(c.S0 + 0x4);
            c.A0 = ms.ReadU32(c.S0 + 0x4);
            c.S1 = c.S1 + 0x00000001u;
            ms.WriteU32(c.S0 + 0x10, c.V0);
            ms.WriteU32(c.S0 + 0x1c, c.V1);
            ms.WriteU32(c.S0 + 0x28, c.A0);
            // +0x13 is written after the +0x10 word copy, so it replaces that word's top byte.
            // Runs one and three store 4*i (0, 4, ..., 76); runs two and four store the low byte
            // of -(4*(20-i)), from 0xB0 at i = 0 up to 0xFC at i = 19.
            ms.WriteU8(c.S0 + 0x13, (byte)c.A1);
            c.RA = 0x801AF718;
            Random_bo1(c, m);
            c.V0 = c.V0 & 0x00000003u;
            ms.WriteU8(c.S0 + 0x1f, (byte)c.V0);
            c.V0 = c.S1 < 0x00000014u ? 1u : 0;
            ms.WriteU8(c.S0 + 0x2b, (byte)0x00000000u);
            ms.WriteU16(c.S0 + 0x32, (ushort)c.S4);
            c.S0 = ms.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = 0x00000000u;
        c.S3 = 0x00000080u;
        c.V0 = 0x00000014u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 0x00000001u;
            c.V0 = c.V0 << 2;
            ms.WriteU8(c.S0 + 0x4, (byte)c.S3);
            ms.WriteU8(c.S0 + 0x5, (byte)c.S3);
            ms.WriteU8(c.S0 + 0x6, (byte)c.S3);
            c.V1 = ms.ReadU32(c.S0 + 0x4);
            c.A0 = ms.ReadU32(c.S0 + 0x4);
            c.A1 = ms.ReadU32(c.S0 + 0x4);
            c.V0 = 0x00000000u - c.V0;
            ms.WriteU32(c.S0 + 0x10, c.V1);
            ms.WriteU32(c.S0 + 0x1c, c.A0);
            ms.WriteU32(c.S0 + 0x28, c.A1);
            ms.WriteU8(c.S0 + 0x13, (byte)c.V0);
            c.RA = 0x801AF780;
            Random_bo1(c, m);
            c.V0 = c.V0 & 0x00000003u;
            ms.WriteU8(c.S0 + 0x1f, (byte)c.V0);
            c.V0 = 0x00000035u;
            ms.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = c.S1 < 0x00000014u ? 1u : 0;
            ms.WriteU8(c.S0 + 0x2b, (byte)0x00000000u);
            c.S0 = ms.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = 0x00000014u;
        }
        c.V0 = 0x00000014u;
        c.S1 = 0x00000000u;
        c.S3 = 0x00000080u;
        c.S4 = 0x00000035u;
        c.A1 = c.S1 << 2;
        while (true) {
            Interrupts.Poll(c, m);
            ms.WriteU8(c.S0 + 0x4, (byte)c.S3);
            ms.WriteU8(c.S0 + 0x5, (byte)c.S3);
            ms.WriteU8(c.S0 + 0x6, (byte)c.S3);
            c.V0 = ms.ReadU32(c.S0 + 0x4);
            c.V1 = ms.ReadU32(c.S0 + 0x4);
            c.A0 = ms.ReadU32(c.S0 + 0x4);
            c.S1 = c.S1 + 0x00000001u;
            ms.WriteU32(c.S0 + 0x10, c.V0);
            ms.WriteU32(c.S0 + 0x1c, c.V1);
            ms.WriteU32(c.S0 + 0x28, c.A0);
            ms.WriteU8(c.S0 + 0x13, (byte)c.A1);
            c.RA = 0x801AF7E4;
            Random_bo1(c, m);
            c.V0 = c.V0 & 0x00000003u;
            ms.WriteU8(c.S0 + 0x1f, (byte)c.V0);
            c.V0 = c.S1 < 0x00000014u ? 1u : 0;
            ms.WriteU8(c.S0 + 0x2b, (byte)0x00000000u);
            ms.WriteU16(c.S0 + 0x32, (ushort)c.S4);
            c.S0 = ms.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = 0x00000000u;
        c.S3 = 0x00000080u;
        c.V0 = 0x00000014u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 0x00000001u;
            c.V0 = c.V0 << 2;
            ms.WriteU8(c.S0 + 0x4, (byte)c.S3);
            ms.WriteU8(c.S0 + 0x5, (byte)c.S3);
            ms.WriteU8(c.S0 + 0x6, (byte)c.S3);
            c.V1 = ms.ReadU32(c.S0 + 0x4);
            c.A0 = ms.ReadU32(c.S0 + 0x4);
            c.A1 = ms.ReadU32(c.S0 + 0x4);
            c.V0 = 0x00000000u - c.V0;
            ms.WriteU32(c.S0 + 0x10, c.V1);
            ms.WriteU32(c.S0 + 0x1c, c.A0);
            ms.WriteU32(c.S0 + 0x28, c.A1);
            ms.WriteU8(c.S0 + 0x13, (byte)c.V0);
            c.RA = 0x801AF84C;
            Random_bo1(c, m);
            c.V0 = c.V0 & 0x00000003u;
            ms.WriteU8(c.S0 + 0x1f, (byte)c.V0);
            c.V0 = 0x00000035u;
            ms.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = c.S1 < 0x00000014u ? 1u : 0;
            ms.WriteU8(c.S0 + 0x2b, (byte)0x00000000u);
            c.S0 = ms.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = 0x00000014u;
        }
        c.V0 = 0x00000014u;
        // Arms a 112-frame (0x70) countdown for substep 2 and advances through block_34, which
        // adds 1 to the substep already loaded in V0.
        c.V0 = ms.ReadU16(c.S2 + 0x2e);
        c.V1 = 0x00000070u;
        ms.WriteU32(c.S2 + 0x80, c.V1);
        goto block_34;
        // Substep 2 calls BO1_StageNamePopupDissolver once per record from +0x8c to the end of the
        // chain, with the record in A0. It then counts +0x80 down and advances through block_33
        // when it reaches 0.
        block_10:
        c.S0 = ms.ReadU32(c.S2 + 0x8c);
        if (c.S0 != 0u) {
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801AF898;
                BO1_StageNamePopupDissolver(c, m);
                c.S0 = ms.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        c.V0 = ms.ReadU32(c.S2 + 0x80);
        c.V0 = c.V0 - 0x00000001u;
        if (c.V0 != 0u) {
            ms.WriteU32(c.S2 + 0x80, c.V0);
            goto block_15;
        }
        ms.WriteU32(c.S2 + 0x80, c.V0);
        // block_33 reloads the substep; block_34 stores it plus 1, so any jump straight to
        // block_34 must already have the substep in V0.
        block_33:
        c.V0 = ms.ReadU16(c.S2 + 0x2e);
        block_34:
        c.V0 = c.V0 + 0x00000001u;
        ms.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
        goto block_15;
        // Substep 3 keeps dissolving the strips and closes the seventh record by 2 per field each
        // frame: +0xa/+0x16 and +0x14/+0x2c grow, while +0x8, +0x20 and +0x22/+0x2e shrink.
        block_13:
        c.S0 = ms.ReadU32(c.S2 + 0x8c);
        if (c.S0 != 0u) {
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801AF8E8;
                BO1_StageNamePopupDissolver(c, m);
                c.S0 = ms.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        c.S0 = ms.ReadU32(c.S2 + 0x84);
        c.V0 = ms.ReadU16(c.S0 + 0xa);
        c.V1 = ms.ReadU16(c.S0 + 0x8);
        c.V0 = c.V0 + 0x00000002u;
        ms.WriteU16(c.S0 + 0xa, (ushort)c.V0);
        ms.WriteU16(c.S0 + 0x16, (ushort)c.V0);
        c.V0 = ms.ReadU16(c.S0 + 0x22);
        c.V1 = c.V1 - 0x00000002u;
        ms.WriteU16(c.S0 + 0x8, (ushort)c.V1);
        c.V1 = ms.ReadU16(c.S0 + 0x20);
        c.A0 = unchecked((uint)(short)ms.ReadU16(c.S0 + 0xa));
        c.V0 = c.V0 - 0x00000002u;
        ms.WriteU16(c.S0 + 0x22, (ushort)c.V0);
        ms.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
        c.V0 = ms.ReadU16(c.S0 + 0x14);
        c.V1 = c.V1 - 0x00000002u;
        ms.WriteU16(c.S0 + 0x20, (ushort)c.V1);
        c.V1 = unchecked((uint)(short)ms.ReadU16(c.S0 + 0x22));
        c.V0 = c.V0 + 0x00000002u;
        ms.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = ms.ReadU16(c.S0 + 0x2c);
        // Destroys the entity once signed +0x22 falls below +0xa. From the 153 and 201 left by
        // step 1, the gap of 48 closes by 4 per frame, so the 13th frame (179 against 175) ends
        // it.
        c.V1 = (int)c.V1 < (int)c.A0 ? 1u : 0;
        c.V0 = c.V0 + 0x00000002u;
        if (c.V1 == 0u) {
            ms.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            goto block_15;
        }
        ms.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
        // DestroyEntity_bo1 gets the entity, and the method jumps to the epilogue without
        // printing.
        block_14:
        c.A0 = c.S2;
        c.RA = 0x801AF968;
        DestroyEntity_bo1(c, m);
        goto block_78;
        // Prints the step and then the substep with FntPrint, with format data at 0x801A0C84 and
        // 0x801A0C94 in A0 and the value in A1.
        block_15:
        c.A1 = ms.ReadU16(c.S2 + 0x2c);
        c.A0 = 0x801A_0000u;
        c.A0 = c.A0 + 0xc84;
        c.RA = 0x801AF984;
        SoTN_main.FntPrint(c, m);
        c.A1 = ms.ReadU16(c.S2 + 0x2e);
        c.A0 = 0x801A_0000u;
        c.A0 = c.A0 + 0xc94;
        c.RA = 0x801AF998;
        SoTN_main.FntPrint(c, m);
        // Restores RA and S0–S4 from the frame and releases the 0xa8 bytes reserved at entry.
        block_78:
        c.RA = ms.ReadU32(c.SP + 0xa4);
        c.S4 = ms.ReadU32(c.SP + 0xa0);
        c.S3 = ms.ReadU32(c.SP + 0x9c);
        c.S2 = ms.ReadU32(c.SP + 0x98);
        c.S1 = ms.ReadU32(c.SP + 0x94);
        c.S0 = ms.ReadU32(c.SP + 0x90);
        c.SP = c.SP + 0xa8;
        return;
    }
}
