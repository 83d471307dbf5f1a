/*
 * Runs one frame of a state machine for the entity whose pointer arrives in A0. The entity keeps
 * its step in the halfword at +44 and its sub-step at +46. Step 0 sets the entity up: it gets a
 * 16-bit index from a function called through a global pointer, locates a linked list of records
 * from it, fills 87 nodes with fixed values and keeps sub-list heads at +124, +136, +132 and +140.
 * Step 1 runs one of five handlers chosen through a table indexed by the sub-step; these move
 * halfword pairs and fade byte values in the nodes, using counters at +128, +144 and +146. Step 2
 * waits on the +128 countdown, and step 3 runs four more sub-steps that end by destroying the
 * entity. Every frame that does not destroy the entity ends by printing the step and sub-step with
 * FntPrint.
 */
using ZalriVel;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using Recompiled;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rbo4
{

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A25A4_rbo4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // Every memory access below goes through this PSMemory cast, which throws if m is some
        // other IMemory implementation.
        var p0 = (PSMemory)m;

        // Opens a 168-byte frame and saves RA and S0–S4 at +144..+164. The destroy path and the
        // print path both restore them from these slots. S2 keeps the entity pointer from A0 for
        // the whole method, so every offset on S2 below is an entity field.
        c.SP = c.SP - (uint)168;
        p0.WriteU32(c.SP + (uint)152, c.S2);
        c.S2 = c.A0;
        p0.WriteU32(c.SP + (uint)164, c.RA);
        p0.WriteU32(c.SP + (uint)160, c.S4);
        p0.WriteU32(c.SP + (uint)156, c.S3);
        p0.WriteU32(c.SP + (uint)148, c.S1);
        p0.WriteU32(c.SP + (uint)144, c.S0);
        // Step dispatch: 1 jumps straight to the sub-step table at l12, 0 runs setup, 2 and 3 go
        // through l4, and any value above 3 only prints. V0 is set on both sides of each branch
        // because the code after the jump reads it.
        c.A0 = p0.ReadU16(c.S2 + (uint)44);
        c.A2 = (uint)1;
        if (c.A0 == c.A2)
        {
            c.V0 = c.A0 <= (uint)1 ? 1U : 0U;
            goto l12;
        }
        c.V0 = c.A0 <= (uint)1 ? 1U : 0U;
        if (c.V0 == 0)
        {
            c.A1 = (uint)2;
            goto l4;
        }
        c.A1 = (uint)2;
        if (c.A0 != (uint)0)
        {
            goto l15;
        }
        goto l0;
        // Handles step values above 1: 2 goes to the countdown at l7, 3 goes to the sub-step
        // switch at l8, and anything else goes straight to the print at l15.
        l4:
        if (c.A0 == c.A1)
        {
            c.V0 = (uint)3;
            goto l7;
        }
        c.V0 = (uint)3;
        if (c.A0 != c.V0)
        {
            goto l15;
        }
        goto l8;
        // Step 0 setup. If either the global word or the global byte read here is nonzero, the
        // entity is destroyed at once without printing. block_39 sets that same byte to 1, so
        // after it runs, any entity reaching this point is destroyed.
        l0:
        c.V0 = (uint)2148073472;
        c.V0 = p0.ReadU32(c.V0 + (uint)30996);
        if (c.V0 != (uint)0)
        {
            goto l14;
        }
        c.V0 = (uint)2147745792;
        c.V0 = p0.ReadU8(c.V0 + (uint)4294950382);
        if (c.V0 != (uint)0)
        {
            goto l14;
        }
        // Prepares the entity with RBO4_InitializeEntity, passing a fixed address in A0. It then
        // calls the function whose address is stored in a global word, passing A0 = 4 and A1 = 87.
        // The fills below walk 4 + 2 + 1 + 40 + 40 = 87 nodes, the same count passed in A1.
        c.A0 = (uint)2149056512;
        c.A0 = c.A0 + (uint)1168;
        c.RA = (uint)2149197372;
        RBO4_InitializeEntity(c, m);
        c.A0 = (uint)4;
        c.V0 = (uint)2147745792;
        c.V0 = p0.ReadU32(c.V0 + (uint)4294952888);
        c.A1 = (uint)87;
        c.RA = (uint)2149197396;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // The call result is sign-extended from its low 16 bits. A result of -1 sends the entity
        // straight to destruction.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = unchecked((uint)(-1));
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto l14;
        }
        // Multiplies the index by 52 using shifts and adds: 2a, then 3a, 12a, 13a and finally 52a.
        // For index 3 this gives 156, which is added to the fixed base to form the list head in
        // S0.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = (uint)2148007936;
        c.V1 = c.V1 + (uint)28652;
        c.S0 = c.V0 + c.V1;
        // Stores the sign-extended index at +100 and the head at +124, and ORs bit 23 (8388608)
        // into the word at +52. The flag word is written on both branch paths.
        c.V0 = p0.ReadU32(c.S2 + (uint)52);
        c.V1 = (uint)8388608;
        p0.WriteU32(c.S2 + (uint)100, c.A0);
        p0.WriteU32(c.S2 + (uint)124, c.S0);
        c.V0 = c.V0 | c.V1;
        // A zero head skips the marking walk.
        if (c.S0 == (uint)0)
        {
            p0.WriteU32(c.S2 + (uint)52, c.V0);
            goto l19;
        }
        p0.WriteU32(c.S2 + (uint)52, c.V0);
        c.V0 = (uint)8;
        // Walks the whole list through the next pointer in each node's first word. It writes 8 to
        // the halfword at +50 of every node until a zero link ends the walk.
        l11:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V0);
        c.S0 = p0.ReadU32(c.S0);
        if (c.S0 != (uint)0)
        {
            goto l11;
        }
        // Reloads the head and fills the first four nodes, two per pass. Nothing here checks for a
        // zero link, so the list must hold at least the 87 nodes filled during this step.
        l19:
        c.S0 = p0.ReadU32(c.S2 + (uint)124);
        c.S1 = (uint)0;
        c.S3 = (uint)17;
        c.T7 = (uint)415;
        c.T2 = (uint)4;
        c.T1 = (uint)120;
        c.T0 = (uint)40;
        c.A3 = (uint)12;
        c.A2 = (uint)157;
        c.A1 = (uint)128;
        c.A0 = (uint)197;
        c.V1 = (uint)8;
        c.V0 = (uint)192;
        // Each pass writes +38 as 192 minus the pass number: 192 on the first pass and 191 on the
        // second, because V0 is reset to 192 before every jump back. Every loop in this method
        // calls Interrupts.Poll once per pass.
        l18:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = c.V0 - c.S1;
        c.S1 = c.S1 + (uint)1;
        c.T4 = (uint)124;
        c.T6 = (uint)64;
        c.T3 = (uint)104;
        // In the first node of a pass, the halfword pairs at +8/+10, +20/+22, +32/+34 and +44/+46
        // take every combination of two first values and two second values: (12,157), (128,157),
        // (12,197) and (128,197).
        p0.WriteU16(c.S0 + (uint)26, (ushort)c.S3);
        p0.WriteU16(c.S0 + (uint)14, (ushort)c.T7);
        p0.WriteU8(c.S0 + (uint)36, (byte)c.T2);
        p0.WriteU8(c.S0 + (uint)12, (byte)c.T2);
        p0.WriteU8(c.S0 + (uint)48, (byte)c.T1);
        p0.WriteU8(c.S0 + (uint)24, (byte)c.T1);
        p0.WriteU8(c.S0 + (uint)25, (byte)0);
        p0.WriteU8(c.S0 + (uint)13, (byte)0);
        p0.WriteU8(c.S0 + (uint)49, (byte)c.T0);
        p0.WriteU8(c.S0 + (uint)37, (byte)c.T0);
        p0.WriteU16(c.S0 + (uint)8, (ushort)c.A3);
        p0.WriteU16(c.S0 + (uint)32, (ushort)c.A3);
        p0.WriteU16(c.S0 + (uint)10, (ushort)c.A2);
        p0.WriteU16(c.S0 + (uint)22, (ushort)c.A2);
        p0.WriteU16(c.S0 + (uint)20, (ushort)c.A1);
        p0.WriteU16(c.S0 + (uint)44, (ushort)c.A1);
        p0.WriteU16(c.S0 + (uint)34, (ushort)c.A0);
        p0.WriteU16(c.S0 + (uint)46, (ushort)c.A0);
        p0.WriteU16(c.S0 + (uint)38, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V1);
        c.S0 = p0.ReadU32(c.S0);
        c.T5 = (uint)244;
        // The second node of the pass uses 128 and 244 in place of 12 and 128, and different bytes
        // at +12/+36, +24/+48, +13/+25 and +37/+49.
        p0.WriteU16(c.S0 + (uint)26, (ushort)c.S3);
        p0.WriteU16(c.S0 + (uint)14, (ushort)c.T7);
        p0.WriteU8(c.S0 + (uint)36, (byte)c.V1);
        p0.WriteU8(c.S0 + (uint)12, (byte)c.V1);
        p0.WriteU8(c.S0 + (uint)48, (byte)c.T4);
        p0.WriteU8(c.S0 + (uint)24, (byte)c.T4);
        p0.WriteU8(c.S0 + (uint)25, (byte)c.T6);
        p0.WriteU8(c.S0 + (uint)13, (byte)c.T6);
        p0.WriteU8(c.S0 + (uint)49, (byte)c.T3);
        p0.WriteU8(c.S0 + (uint)37, (byte)c.T3);
        p0.WriteU16(c.S0 + (uint)8, (ushort)c.A1);
        p0.WriteU16(c.S0 + (uint)32, (ushort)c.A1);
        p0.WriteU16(c.S0 + (uint)10, (ushort)c.A2);
        p0.WriteU16(c.S0 + (uint)38, (ushort)c.V0);
        // The loop continues while the incremented counter is at most 1, so it runs exactly twice
        // and leaves S0 on the fifth node.
        c.V0 = (c.S1 <= (uint)1 ? 1U : 0U);
        p0.WriteU16(c.S0 + (uint)22, (ushort)c.A2);
        p0.WriteU16(c.S0 + (uint)20, (ushort)c.T5);
        p0.WriteU16(c.S0 + (uint)44, (ushort)c.T5);
        p0.WriteU16(c.S0 + (uint)34, (ushort)c.A0);
        p0.WriteU16(c.S0 + (uint)46, (ushort)c.A0);
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V1);
        c.S0 = p0.ReadU32(c.S0);
        if (c.V0 != (uint)0)
        {
            c.V0 = (uint)192;
            goto l18;
        }
        // The fifth node becomes the head stored at +136. It and the sixth node get the same
        // layout as the pair above, except that +14 is 413 and +38 is 191 in both.
        c.V0 = (uint)192;
        c.S1 = (uint)0;
        c.T8 = (uint)17;
        c.S4 = (uint)415;
        c.T2 = (uint)17;
        c.A2 = (uint)413;
        c.V0 = (uint)4;
        p0.WriteU32(c.S2 + (uint)136, c.S0);
        p0.WriteU8(c.S0 + (uint)36, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)12, (byte)c.V0);
        c.V0 = (uint)120;
        c.T1 = (uint)40;
        c.A1 = (uint)12;
        c.A0 = (uint)157;
        p0.WriteU8(c.S0 + (uint)48, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)24, (byte)c.V0);
        c.V0 = (uint)128;
        c.V1 = (uint)197;
        c.T0 = (uint)191;
        c.A3 = (uint)8;
        p0.WriteU16(c.S0 + (uint)26, (ushort)c.T2);
        p0.WriteU16(c.S0 + (uint)14, (ushort)c.A2);
        p0.WriteU8(c.S0 + (uint)25, (byte)0);
        p0.WriteU8(c.S0 + (uint)13, (byte)0);
        p0.WriteU8(c.S0 + (uint)49, (byte)c.T1);
        p0.WriteU8(c.S0 + (uint)37, (byte)c.T1);
        p0.WriteU16(c.S0 + (uint)8, (ushort)c.A1);
        p0.WriteU16(c.S0 + (uint)32, (ushort)c.A1);
        p0.WriteU16(c.S0 + (uint)10, (ushort)c.A0);
        p0.WriteU16(c.S0 + (uint)22, (ushort)c.A0);
        p0.WriteU16(c.S0 + (uint)20, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)44, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)34, (ushort)c.V1);
        p0.WriteU16(c.S0 + (uint)46, (ushort)c.V1);
        p0.WriteU16(c.S0 + (uint)38, (ushort)c.T0);
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.A3);
        c.S0 = p0.ReadU32(c.S0);
        c.T7 = (uint)12;
        p0.WriteU16(c.S0 + (uint)14, (ushort)c.A2);
        c.A2 = (uint)8;
        p0.WriteU16(c.S0 + (uint)26, (ushort)c.T2);
        p0.WriteU8(c.S0 + (uint)36, (byte)c.A2);
        p0.WriteU8(c.S0 + (uint)12, (byte)c.A2);
        p0.WriteU8(c.S0 + (uint)48, (byte)c.T4);
        p0.WriteU8(c.S0 + (uint)24, (byte)c.T4);
        p0.WriteU8(c.S0 + (uint)25, (byte)c.T6);
        p0.WriteU8(c.S0 + (uint)13, (byte)c.T6);
        p0.WriteU8(c.S0 + (uint)49, (byte)c.T3);
        p0.WriteU8(c.S0 + (uint)37, (byte)c.T3);
        p0.WriteU16(c.S0 + (uint)8, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)32, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)10, (ushort)c.A0);
        p0.WriteU16(c.S0 + (uint)22, (ushort)c.A0);
        p0.WriteU16(c.S0 + (uint)20, (ushort)c.T5);
        p0.WriteU16(c.S0 + (uint)44, (ushort)c.T5);
        p0.WriteU16(c.S0 + (uint)34, (ushort)c.V1);
        p0.WriteU16(c.S0 + (uint)46, (ushort)c.V1);
        p0.WriteU16(c.S0 + (uint)38, (ushort)c.T0);
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.A3);
        // The seventh node is stored at +132. Its pairs become (12,155), (244,155), (12,199) and
        // (244,199).
        c.S0 = p0.ReadU32(c.S0);
        c.S3 = (uint)128;
        p0.WriteU32(c.S2 + (uint)132, c.S0);
        // Bytes +12 and +24 are written and read back, so +36 and +48 receive the same values (0
        // and 64).
        p0.WriteU8(c.S0 + (uint)12, (byte)0);
        c.V1 = p0.ReadU8(c.S0 + (uint)12);
        c.A3 = (uint)4;
        p0.WriteU8(c.S0 + (uint)24, (byte)c.T6);
        c.A0 = p0.ReadU8(c.S0 + (uint)24);
        c.V0 = (uint)3;
        p0.WriteU8(c.S0 + (uint)7, (byte)c.V0);
        c.V0 = (uint)26;
        p0.WriteU16(c.S0 + (uint)26, (ushort)c.V0);
        c.V0 = (uint)351;
        p0.WriteU16(c.S0 + (uint)14, (ushort)c.V0);
        c.V0 = (uint)192;
        p0.WriteU8(c.S0 + (uint)13, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)25, (byte)c.V0);
        c.V0 = (uint)255;
        p0.WriteU8(c.S0 + (uint)37, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)49, (byte)c.V0);
        c.V0 = (uint)155;
        p0.WriteU16(c.S0 + (uint)10, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)22, (ushort)c.V0);
        c.V0 = (uint)199;
        p0.WriteU16(c.S0 + (uint)34, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)46, (ushort)c.V0);
        c.V0 = (uint)16;
        p0.WriteU16(c.S0 + (uint)8, (ushort)c.A1);
        p0.WriteU16(c.S0 + (uint)32, (ushort)c.A1);
        p0.WriteU16(c.S0 + (uint)20, (ushort)c.T5);
        p0.WriteU16(c.S0 + (uint)44, (ushort)c.T5);
        // Bytes +4..+7 and +28..+30 are set one at a time, then read back as whole words. The +4
        // word is copied to +16 and the +28 word to +40, so byte +7 (3) travels to +19 with the
        // copy.
        p0.WriteU8(c.S0 + (uint)4, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)5, (byte)c.T1);
        p0.WriteU8(c.S0 + (uint)36, (byte)c.V1);
        p0.WriteU8(c.S0 + (uint)48, (byte)c.A0);
        p0.WriteU8(c.S0 + (uint)6, (byte)0);
        c.V1 = p0.ReadU32(c.S0 + (uint)4);
        c.V0 = (uint)56;
        p0.WriteU8(c.S0 + (uint)28, (byte)c.A2);
        p0.WriteU8(c.S0 + (uint)29, (byte)0);
        p0.WriteU8(c.S0 + (uint)30, (byte)c.V0);
        c.A0 = p0.ReadU32(c.S0 + (uint)28);
        c.V0 = (uint)176;
        p0.WriteU16(c.S0 + (uint)38, (ushort)c.V0);
        c.V0 = (uint)29;
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V0);
        p0.WriteU32(c.S0 + (uint)16, c.V1);
        p0.WriteU32(c.S0 + (uint)40, c.A0);
        // The eighth node heads the +140 list, which the next two loops fill with 40 nodes each.
        c.S0 = p0.ReadU32(c.S0);
        c.A2 = (uint)120;
        p0.WriteU32(c.S2 + (uint)140, c.S0);
        c.V1 = c.S1 + (uint)157;
        l42:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // For pass i = 0..39, each node gets +10/+22 = 157 + i, +34/+46 = 158 + i, +13/+25 = i and
        // +37/+49 = i + 1, so consecutive nodes are offset by one. For example, i = 5 gives 162,
        // 163, 5 and 6. Bytes +4..+6 are set to 120, 120 and 168, and that word is copied to +16,
        // +28 and +40.
        c.A0 = c.S1 + (uint)158;
        c.A1 = c.S1;
        c.V0 = c.S1 + (uint)1;
        c.S1 = c.V0;
        c.V0 = c.S1;
        p0.WriteU8(c.S0 + (uint)49, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)37, (byte)c.V0);
        c.V0 = (uint)168;
        p0.WriteU16(c.S0 + (uint)10, (ushort)c.V1);
        p0.WriteU16(c.S0 + (uint)22, (ushort)c.V1);
        p0.WriteU8(c.S0 + (uint)4, (byte)c.A2);
        p0.WriteU8(c.S0 + (uint)5, (byte)c.A2);
        p0.WriteU8(c.S0 + (uint)6, (byte)c.V0);
        c.V1 = p0.ReadU32(c.S0 + (uint)4);
        p0.WriteU16(c.S0 + (uint)34, (ushort)c.A0);
        p0.WriteU16(c.S0 + (uint)46, (ushort)c.A0);
        c.A0 = p0.ReadU32(c.S0 + (uint)4);
        p0.WriteU8(c.S0 + (uint)25, (byte)c.A1);
        p0.WriteU8(c.S0 + (uint)13, (byte)c.A1);
        c.A1 = p0.ReadU32(c.S0 + (uint)4);
        c.V0 = (uint)192;
        p0.WriteU16(c.S0 + (uint)38, (ushort)c.V0);
        // The loop ends after the pass where the incremented counter passes 39, giving exactly 40
        // nodes.
        c.V0 = (c.S1 <= (uint)39 ? 1U : 0U);
        p0.WriteU16(c.S0 + (uint)26, (ushort)c.T8);
        p0.WriteU16(c.S0 + (uint)14, (ushort)c.S4);
        p0.WriteU16(c.S0 + (uint)8, (ushort)c.T7);
        p0.WriteU16(c.S0 + (uint)32, (ushort)c.T7);
        p0.WriteU16(c.S0 + (uint)20, (ushort)c.S3);
        p0.WriteU16(c.S0 + (uint)44, (ushort)c.S3);
        p0.WriteU8(c.S0 + (uint)12, (byte)c.A3);
        p0.WriteU8(c.S0 + (uint)36, (byte)c.A3);
        p0.WriteU8(c.S0 + (uint)48, (byte)c.A2);
        p0.WriteU8(c.S0 + (uint)24, (byte)c.A2);
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.T7);
        p0.WriteU32(c.S0 + (uint)16, c.V1);
        p0.WriteU32(c.S0 + (uint)28, c.A0);
        p0.WriteU32(c.S0 + (uint)40, c.A1);
        c.S0 = p0.ReadU32(c.S0);
        if (c.V0 != (uint)0)
        {
            c.V1 = c.S1 + (uint)157;
            goto l42;
        }
        c.V1 = c.S1 + (uint)157;
        // The second run of 40 repeats the same pattern with +8/+32 = 128 and +20/+44 = 244. Bytes
        // +13/+25 and +37/+49 become 64 + i and 65 + i, and +12/+36 = 8 and +24/+48 = 124.
        c.S1 = (uint)0;
        c.T4 = (uint)17;
        c.T3 = (uint)128;
        c.T2 = (uint)244;
        c.T1 = (uint)8;
        c.T0 = (uint)124;
        c.A3 = (uint)120;
        c.V1 = c.S1 + (uint)157;
        l69:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = c.S1 + (uint)158;
        c.A1 = c.S1 + (uint)64;
        c.V0 = (uint)415;
        p0.WriteU16(c.S0 + (uint)14, (ushort)c.V0);
        c.V0 = (uint)168;
        p0.WriteU16(c.S0 + (uint)10, (ushort)c.V1);
        p0.WriteU16(c.S0 + (uint)22, (ushort)c.V1);
        p0.WriteU8(c.S0 + (uint)4, (byte)c.A3);
        p0.WriteU8(c.S0 + (uint)5, (byte)c.A3);
        p0.WriteU8(c.S0 + (uint)6, (byte)c.V0);
        c.V1 = p0.ReadU32(c.S0 + (uint)4);
        c.A2 = c.S1 + (uint)65;
        p0.WriteU16(c.S0 + (uint)34, (ushort)c.A0);
        p0.WriteU16(c.S0 + (uint)46, (ushort)c.A0);
        c.A0 = p0.ReadU32(c.S0 + (uint)4);
        c.S1 = c.S1 + (uint)1;
        p0.WriteU8(c.S0 + (uint)25, (byte)c.A1);
        p0.WriteU8(c.S0 + (uint)13, (byte)c.A1);
        c.A1 = p0.ReadU32(c.S0 + (uint)4);
        c.V0 = (uint)192;
        p0.WriteU16(c.S0 + (uint)38, (ushort)c.V0);
        c.V0 = (uint)12;
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V0);
        c.V0 = (c.S1 <= (uint)39 ? 1U : 0U);
        p0.WriteU16(c.S0 + (uint)26, (ushort)c.T4);
        p0.WriteU16(c.S0 + (uint)8, (ushort)c.T3);
        p0.WriteU16(c.S0 + (uint)32, (ushort)c.T3);
        p0.WriteU16(c.S0 + (uint)20, (ushort)c.T2);
        p0.WriteU16(c.S0 + (uint)44, (ushort)c.T2);
        p0.WriteU8(c.S0 + (uint)12, (byte)c.T1);
        p0.WriteU8(c.S0 + (uint)36, (byte)c.T1);
        p0.WriteU8(c.S0 + (uint)48, (byte)c.T0);
        p0.WriteU8(c.S0 + (uint)24, (byte)c.T0);
        p0.WriteU8(c.S0 + (uint)49, (byte)c.A2);
        p0.WriteU8(c.S0 + (uint)37, (byte)c.A2);
        p0.WriteU32(c.S0 + (uint)16, c.V1);
        p0.WriteU32(c.S0 + (uint)28, c.A0);
        p0.WriteU32(c.S0 + (uint)40, c.A1);
        c.S0 = p0.ReadU32(c.S0);
        if (c.V0 != (uint)0)
        {
            c.V1 = c.S1 + (uint)157;
            goto l69;
        }
        c.V1 = c.S1 + (uint)157;
        // Sets the +128 countdown to 32, then falls into the sub-step table dispatch at l12 in
        // this same frame.
        c.V0 = (uint)32;
        p0.WriteU32(c.S2 + (uint)128, c.V0);
        // Sub-step table dispatch. Sub-steps of 5 and above only print. Otherwise the word at the
        // table base plus 4 × sub-step is compared with five fixed addresses. A match jumps to the
        // corresponding block in this method; any other address is run through Dispatcher.Call,
        // after which the method returns immediately.
        l12:
        c.V1 = p0.ReadU16(c.S2 + (uint)46);
        c.V0 = (c.V1 < (uint)5 ? 1U : 0U);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto l15;
        }
        c.V0 = c.V1 << 2;
        c.At = (uint)2149122048;
        c.At = c.At + c.V0;
        c.V0 = p0.ReadU32(c.At + (uint)30024);
        uint DispatchTmp_33 = c.V0;
        if (DispatchTmp_33 <= 2149198680) {
            if (DispatchTmp_33 == 2149198600) {
                goto block_35;
            }
            if (DispatchTmp_33 == 2149198680) {
                goto block_36;
            }
        } else {
            if (DispatchTmp_33 == 2149198832) {
                goto block_37;
            }
            if (DispatchTmp_33 == 2149198976) {
                goto block_38;
            }
            if (DispatchTmp_33 == 2149199352) {
                goto block_39;
            }
        }
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
        // Countdown on +128: while it is nonzero, it is decremented and stored. On the frame it
        // reads zero, the decrement is not stored. Instead, the +132 node has all four pairs set
        // to (128,177), +50 is set to 21, and the sub-step advances.
        block_35:
        c.V0 = p0.ReadU32(c.S2 + (uint)128);
        if (c.V0 == (uint)0)
        {
            c.V0 = c.V0 - (uint)1;
            goto l7_l0_l0_0;
        }
        c.V0 = c.V0 - (uint)1;
        p0.WriteU32(c.S2 + (uint)128, c.V0);
        goto l15;
        l7_l0_l0_0:
        c.S0 = p0.ReadU32(c.S2 + (uint)132);
        c.V0 = (uint)128;
        p0.WriteU16(c.S0 + (uint)32, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)8, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)44, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)20, (ushort)c.V0);
        c.V0 = (uint)177;
        p0.WriteU16(c.S0 + (uint)22, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)10, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)46, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)34, (ushort)c.V0);
        c.V0 = (uint)21;
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V0);
        goto l9_l0_l0_0;
        // Moves the +132 node's pairs apart each frame. While signed +10 is at least 156, +10/+22
        // drop by 4 and +34/+46 rise by 4. Starting from 177, +10 moves six times, to 153.
        block_36:
        c.S0 = p0.ReadU32(c.S2 + (uint)132);
        c.V0 = (uint)(short)p0.ReadU16(c.S0 + (uint)10);
        c.V1 = c.V0;
        c.V0 = (int)c.V0 < (int)(uint)156 ? 1U : 0U;
        if (c.V0 != 0)
        {
            c.A0 = (uint)0;
            goto l10_l0_l0_0;
        }
        c.A0 = (uint)0;
        c.A0 = (uint)1;
        c.V0 = p0.ReadU16(c.S0 + (uint)34);
        c.V1 = c.V1 - (uint)4;
        p0.WriteU16(c.S0 + (uint)10, (ushort)c.V1);
        p0.WriteU16(c.S0 + (uint)22, (ushort)c.V1);
        c.V0 = c.V0 + (uint)4;
        p0.WriteU16(c.S0 + (uint)34, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)46, (ushort)c.V0);
        // While signed +8 is at least 13, +8/+32 drop by 8 and +20/+44 rise by 8. Starting from
        // 128, +8 moves 15 times, down to 8. A0 records whether either pair moved this frame.
        l10_l0_l0_0:
        c.V0 = (uint)(short)p0.ReadU16(c.S0 + (uint)8);
        c.V1 = c.V0;
        c.V0 = (int)c.V0 < (int)(uint)13 ? 1U : 0U;
        if (c.V0 != 0)
        {
            c.V0 = c.A0 & (uint)255;
            goto l11_l0_l0_0;
        }
        c.V0 = c.A0 & (uint)255;
        c.A0 = c.A0 | (uint)1;
        c.V0 = p0.ReadU16(c.S0 + (uint)20);
        c.V1 = c.V1 - (uint)8;
        p0.WriteU16(c.S0 + (uint)8, (ushort)c.V1);
        p0.WriteU16(c.S0 + (uint)32, (ushort)c.V1);
        c.V0 = c.V0 + (uint)8;
        p0.WriteU16(c.S0 + (uint)20, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)44, (ushort)c.V0);
        c.V0 = c.A0 & (uint)255;
        // Once a frame passes with neither pair moving, the counters at +128, +144 and +146 are
        // cleared and the sub-step advances.
        l11_l0_l0_0:
        if (c.V0 != 0)
        {
            goto l15;
        }
        c.V0 = p0.ReadU16(c.S2 + (uint)46);
        p0.WriteU32(c.S2 + (uint)128, (uint)0);
        p0.WriteU16(c.S2 + (uint)144, (ushort)0);
        p0.WriteU16(c.S2 + (uint)146, (ushort)0);
        goto l13_l28_0;
        // Raises +144 by 3 per frame without clamping it. Once its signed value reaches 128 the
        // sub-step advances; starting from 0, that happens on the 43rd frame, at 129.
        block_37:
        c.V0 = p0.ReadU16(c.S2 + (uint)144);
        c.V0 = c.V0 + (uint)3;
        p0.WriteU16(c.S2 + (uint)144, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < (int)(uint)128 ? 1U : 0U;
        if (c.V0 != 0)
        {
            c.S1 = (uint)0;
            goto l16_l0_l0_0;
        }
        c.S1 = (uint)0;
        c.V0 = p0.ReadU16(c.S2 + (uint)46);
        c.V0 = c.V0 + (uint)1;
        p0.WriteU16(c.S2 + (uint)46, (ushort)c.V0);
        // Writes the low byte of +144 into the twelve bytes at +4..+6, +16..+18, +28..+30 and
        // +40..+42 of both +136 nodes. The first node's +50 is written before the loop and the
        // second's just before the jump back, so both get 117.
        l16_l0_l0_0:
        c.S0 = p0.ReadU32(c.S2 + (uint)136);
        c.V1 = (uint)117;
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V1);
        l17_l0_l0_0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = p0.ReadU8(c.S2 + (uint)144);
        c.S1 = c.S1 + (uint)1;
        p0.WriteU8(c.S0 + (uint)42, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)41, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)40, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)30, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)29, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)28, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)18, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)17, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)16, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)6, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)5, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)4, (byte)c.V0);
        c.V0 = (c.S1 <= (uint)1 ? 1U : 0U);
        c.S0 = p0.ReadU32(c.S0);
        if (c.V0 == 0)
        {
            goto l15;
        }
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V1);
        goto l17_l0_l0_0;
        // Lowers +144 by 2 per frame and clamps it to 0 once it goes negative; for example, 129
        // becomes 127. Its low byte is then written into the twelve bytes of both +136 nodes, with
        // +50 = 53.
        block_38:
        c.V0 = p0.ReadU16(c.S2 + (uint)144);
        c.V0 = c.V0 - (uint)2;
        p0.WriteU16(c.S2 + (uint)144, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            c.S1 = (uint)0;
            goto l20_l0_l0_0;
        }
        c.S1 = (uint)0;
        p0.WriteU16(c.S2 + (uint)144, (ushort)0);
        l20_l0_l0_0:
        c.S0 = p0.ReadU32(c.S2 + (uint)136);
        c.V1 = (uint)53;
        l21_l0_l0_0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V1);
        c.V0 = p0.ReadU8(c.S2 + (uint)144);
        c.S1 = c.S1 + (uint)1;
        p0.WriteU8(c.S0 + (uint)42, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)41, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)40, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)30, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)29, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)28, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)18, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)17, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)16, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)6, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)5, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)4, (byte)c.V0);
        c.V0 = (c.S1 <= (uint)1 ? 1U : 0U);
        c.S0 = p0.ReadU32(c.S0);
        if (c.V0 != 0)
        {
            goto l21_l0_l0_0;
        }
        // +146 follows +144: while +144 is nonzero, +146 = 128 − +144, so 127 gives 1. Once +144
        // is 0, +146 grows by 4 per frame. When +146 reaches 128 it is pinned there and the
        // sub-step advances.
        c.V0 = (uint)(short)p0.ReadU16(c.S2 + (uint)144);
        if (c.V0 == 0)
        {
            c.V1 = c.V0;
            goto l1_l0_l0_0;
        }
        c.V1 = c.V0;
        c.V0 = (uint)128;
        c.V0 = c.V0 - c.V1;
        goto l0_l0_l0_0;
        l1_l0_l0_0:
        c.V0 = p0.ReadU16(c.S2 + (uint)146);
        c.V0 = c.V0 + (uint)4;
        l0_l0_l0_0:
        p0.WriteU16(c.S2 + (uint)146, (ushort)c.V0);
        c.V0 = (uint)(short)p0.ReadU16(c.S2 + (uint)146);
        c.V0 = (int)c.V0 < (int)(uint)128 ? 1U : 0U;
        if (c.V0 != 0)
        {
            c.S1 = (uint)0;
            goto l22_l0_l0_0;
        }
        c.S1 = (uint)0;
        c.V0 = p0.ReadU16(c.S2 + (uint)46);
        c.V1 = (uint)128;
        p0.WriteU16(c.S2 + (uint)146, (ushort)c.V1);
        c.V0 = c.V0 + (uint)1;
        p0.WriteU16(c.S2 + (uint)46, (ushort)c.V0);
        // Writes the low byte of +146 into the first two nodes of the +124 list with +50 = 53. It
        // then writes the same byte into the next two nodes with +50 = 21.
        l22_l0_l0_0:
        c.S0 = p0.ReadU32(c.S2 + (uint)124);
        c.V1 = (uint)53;
        l23_l0_l0_0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V1);
        c.V0 = p0.ReadU8(c.S2 + (uint)146);
        c.S1 = c.S1 + (uint)1;
        p0.WriteU8(c.S0 + (uint)42, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)41, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)40, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)30, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)29, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)28, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)18, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)17, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)16, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)6, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)5, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)4, (byte)c.V0);
        c.V0 = (c.S1 <= (uint)1 ? 1U : 0U);
        c.S0 = p0.ReadU32(c.S0);
        if (c.V0 != 0)
        {
            goto l23_l0_l0_0;
        }
        c.S1 = (uint)0;
        c.V1 = (uint)21;
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V1);
        l24_l0_l0_0:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = p0.ReadU8(c.S2 + (uint)146);
        c.S1 = c.S1 + (uint)1;
        p0.WriteU8(c.S0 + (uint)42, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)41, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)40, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)30, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)29, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)28, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)18, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)17, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)16, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)6, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)5, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)4, (byte)c.V0);
        c.V0 = (c.S1 <= (uint)1 ? 1U : 0U);
        c.S0 = p0.ReadU32(c.S0);
        if (c.V0 == 0)
        {
            goto l15;
        }
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V1);
        goto l24_l0_l0_0;
        // Sets the first +136 node's +50 to 8 and loads +128 with 64. It switches to step 2 with
        // sub-step 0 and sets the global byte that step 0 checks.
        block_39:
        c.S0 = p0.ReadU32(c.S2 + (uint)136);
        c.V0 = (uint)8;
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V0);
        c.V0 = (uint)64;
        p0.WriteU32(c.S2 + (uint)128, c.V0);
        c.V0 = (uint)2;
        p0.WriteU16(c.S2 + (uint)44, (ushort)c.V0);
        c.V0 = (uint)1;
        p0.WriteU16(c.S2 + (uint)46, (ushort)0);
        c.At = (uint)2147745792;
        p0.WriteU8(c.At + (uint)4294950382, (byte)c.V0);
        goto l15;
        // Step 2 counts +128 down by one per frame and stores the result. At zero it moves to step
        // 3 with sub-step 0; starting from 64, this takes 64 frames.
        l7:
        c.V0 = p0.ReadU32(c.S2 + (uint)128);
        c.V0 = c.V0 - (uint)1;
        if (c.V0 != 0)
        {
            p0.WriteU32(c.S2 + (uint)128, c.V0);
            goto l15;
        }
        p0.WriteU32(c.S2 + (uint)128, c.V0);
        c.V0 = (uint)3;
        p0.WriteU16(c.S2 + (uint)46, (ushort)0);
        p0.WriteU16(c.S2 + (uint)44, (ushort)c.V0);
        goto l15;
        // Step 3 sub-step switch, using A2 = 1, A1 = 2 and A0 = 3 (A0 still holds the step).
        // Sub-step 0 goes to l26, 1 to l25, 2 to l10 and 3 to l13; any other value only prints.
        l8:
        c.V1 = p0.ReadU16(c.S2 + (uint)46);
        if (c.V1 == c.A2)
        {
            c.V0 = c.V1 <= (uint)1 ? 1U : 0U;
            goto l25;
        }
        c.V0 = c.V1 <= (uint)1 ? 1U : 0U;
        if (c.V0 != 0)
        {
            if (c.V1 == (uint)0)
            {
                c.S1 = (uint)0;
                goto l26;
            }
            c.S1 = (uint)0;
            goto l15;
        }
        if (c.V1 == c.A1)
        {
            goto l10;
        }
        if (c.V1 != c.A0)
        {
            goto l15;
        }
        goto l13;
        // Sub-step 0 skips two nodes of the +124 list and writes +50 = 21 and the low byte of +146
        // into the third and fourth nodes. It then lowers +146 by 4. Starting from 128, the value
        // stays non-negative for 32 frames and goes below zero on the 33rd, when it is set to 0
        // and the sub-step advances.
        l26:
        c.S0 = p0.ReadU32(c.S2 + (uint)124);
        c.S0 = p0.ReadU32(c.S0);
        c.V1 = (uint)21;
        c.S0 = p0.ReadU32(c.S0);
        l27:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V1);
        c.V0 = p0.ReadU8(c.S2 + (uint)146);
        c.S1 = c.S1 + (uint)1;
        p0.WriteU8(c.S0 + (uint)42, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)41, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)40, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)30, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)29, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)28, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)18, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)17, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)16, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)6, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)5, (byte)c.V0);
        p0.WriteU8(c.S0 + (uint)4, (byte)c.V0);
        c.V0 = (c.S1 <= (uint)1 ? 1U : 0U);
        c.S0 = p0.ReadU32(c.S0);
        if (c.V0 != 0)
        {
            goto l27;
        }
        c.V0 = p0.ReadU16(c.S2 + (uint)146);
        c.V0 = c.V0 - (uint)4;
        p0.WriteU16(c.S2 + (uint)146, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            goto l15;
        }
        c.V0 = p0.ReadU16(c.S2 + (uint)46);
        p0.WriteU16(c.S2 + (uint)146, (ushort)0);
        goto l13_l28_0;
        // Sub-step 1 sets +50 to 8 on the first four nodes of the +124 list. The counter starts at
        // 1 and the loop exits after the pass where it reaches 4.
        l25:
        c.S0 = p0.ReadU32(c.S2 + (uint)124);
        c.S1 = (uint)0;
        c.V1 = (uint)8;
        c.S1 = c.S1 + (uint)1;
        l29:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = (c.S1 <= (uint)3 ? 1U : 0U);
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V1);
        c.S0 = p0.ReadU32(c.S0);
        if (c.V0 == 0)
        {
            goto l30;
        }
        c.S1 = c.S1 + (uint)1;
        goto l29;
        // Refills all 80 nodes of the +140 list in four passes of 20. Each node gets 128 in bytes
        // +4..+6, copied as a word to +16, +28 and +40. It also gets +50 = 53, +43 = 0, and a
        // Random_rbo4 result masked to 0..3 at +31. The word copies come first, so the later byte
        // writes replace the copied fourth bytes.
        l30:
        c.S1 = c.S1 + (uint)1;
        c.S0 = p0.ReadU32(c.S2 + (uint)140);
        c.S1 = (uint)0;
        c.S3 = (uint)128;
        c.S4 = (uint)53;
        c.A1 = c.S1 << 2;
        l31:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        p0.WriteU8(c.S0 + (uint)4, (byte)c.S3);
        p0.WriteU8(c.S0 + (uint)5, (byte)c.S3);
        p0.WriteU8(c.S0 + (uint)6, (byte)c.S3);
        c.V0 = p0.ReadU32(c.S0 + (uint)4);
        c.V1 = p0.ReadU32(c.S0 + (uint)4);
        c.A0 = p0.ReadU32(c.S0 + (uint)4);
        c.S1 = c.S1 + (uint)1;
        p0.WriteU32(c.S0 + (uint)16, c.V0);
        p0.WriteU32(c.S0 + (uint)28, c.V1);
        p0.WriteU32(c.S0 + (uint)40, c.A0);
        // In the first and third passes, byte +19 is 4 × i, giving 0, 4, …, 76.
        p0.WriteU8(c.S0 + (uint)19, (byte)c.A1);
        c.RA = (uint)2149199748;
        Random_rbo4(c, m);
        c.V0 = c.V0 & (uint)3;
        p0.WriteU8(c.S0 + (uint)31, (byte)c.V0);
        c.V0 = (c.S1 <= (uint)19 ? 1U : 0U);
        p0.WriteU8(c.S0 + (uint)43, (byte)0);
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.S4);
        c.S0 = p0.ReadU32(c.S0);
        if (c.V0 != 0)
        {
            c.A1 = c.S1 << 2;
            goto l31;
        }
        c.A1 = c.S1 << 2;
        c.S1 = (uint)0;
        c.S3 = (uint)128;
        c.V0 = (uint)20;
        l32:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // In the second and fourth passes, byte +19 is −4 × (20 − i): −80 (stored as 176) for i =
        // 0, up to −4 (252) for i = 19. V0 is reset to 20 before each jump back so the subtraction
        // starts fresh.
        c.V0 = c.V0 - c.S1;
        c.S1 = c.S1 + (uint)1;
        c.V0 = c.V0 << 2;
        p0.WriteU8(c.S0 + (uint)4, (byte)c.S3);
        p0.WriteU8(c.S0 + (uint)5, (byte)c.S3);
        p0.WriteU8(c.S0 + (uint)6, (byte)c.S3);
        c.V1 = p0.ReadU32(c.S0 + (uint)4);
        c.A0 = p0.ReadU32(c.S0 + (uint)4);
        c.A1 = p0.ReadU32(c.S0 + (uint)4);
        c.V0 = (uint)0 - c.V0;
        p0.WriteU32(c.S0 + (uint)16, c.V1);
        p0.WriteU32(c.S0 + (uint)28, c.A0);
        p0.WriteU32(c.S0 + (uint)40, c.A1);
        p0.WriteU8(c.S0 + (uint)19, (byte)c.V0);
        c.RA = (uint)2149199852;
        Random_rbo4(c, m);
        c.V0 = c.V0 & (uint)3;
        p0.WriteU8(c.S0 + (uint)31, (byte)c.V0);
        c.V0 = (uint)53;
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V0);
        c.V0 = (c.S1 <= (uint)19 ? 1U : 0U);
        p0.WriteU8(c.S0 + (uint)43, (byte)0);
        c.S0 = p0.ReadU32(c.S0);
        if (c.V0 != 0)
        {
            c.V0 = (uint)20;
            goto l32;
        }
        c.V0 = (uint)20;
        c.S1 = (uint)0;
        c.S3 = (uint)128;
        c.S4 = (uint)53;
        c.A1 = c.S1 << 2;
        l33:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        p0.WriteU8(c.S0 + (uint)4, (byte)c.S3);
        p0.WriteU8(c.S0 + (uint)5, (byte)c.S3);
        p0.WriteU8(c.S0 + (uint)6, (byte)c.S3);
        c.V0 = p0.ReadU32(c.S0 + (uint)4);
        c.V1 = p0.ReadU32(c.S0 + (uint)4);
        c.A0 = p0.ReadU32(c.S0 + (uint)4);
        c.S1 = c.S1 + (uint)1;
        p0.WriteU32(c.S0 + (uint)16, c.V0);
        p0.WriteU32(c.S0 + (uint)28, c.V1);
        p0.WriteU32(c.S0 + (uint)40, c.A0);
        p0.WriteU8(c.S0 + (uint)19, (byte)c.A1);
        c.RA = (uint)2149199952;
        Random_rbo4(c, m);
        c.V0 = c.V0 & (uint)3;
        p0.WriteU8(c.S0 + (uint)31, (byte)c.V0);
        c.V0 = (c.S1 <= (uint)19 ? 1U : 0U);
        p0.WriteU8(c.S0 + (uint)43, (byte)0);
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.S4);
        c.S0 = p0.ReadU32(c.S0);
        if (c.V0 != 0)
        {
            c.A1 = c.S1 << 2;
            goto l33;
        }
        c.A1 = c.S1 << 2;
        c.S1 = (uint)0;
        c.S3 = (uint)128;
        c.V0 = (uint)20;
        l34:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = c.V0 - c.S1;
        c.S1 = c.S1 + (uint)1;
        c.V0 = c.V0 << 2;
        p0.WriteU8(c.S0 + (uint)4, (byte)c.S3);
        p0.WriteU8(c.S0 + (uint)5, (byte)c.S3);
        p0.WriteU8(c.S0 + (uint)6, (byte)c.S3);
        c.V1 = p0.ReadU32(c.S0 + (uint)4);
        c.A0 = p0.ReadU32(c.S0 + (uint)4);
        c.A1 = p0.ReadU32(c.S0 + (uint)4);
        c.V0 = (uint)0 - c.V0;
        p0.WriteU32(c.S0 + (uint)16, c.V1);
        p0.WriteU32(c.S0 + (uint)28, c.A0);
        p0.WriteU32(c.S0 + (uint)40, c.A1);
        p0.WriteU8(c.S0 + (uint)19, (byte)c.V0);
        c.RA = (uint)2149200056;
        Random_rbo4(c, m);
        c.V0 = c.V0 & (uint)3;
        p0.WriteU8(c.S0 + (uint)31, (byte)c.V0);
        c.V0 = (uint)53;
        p0.WriteU16(c.S0 + (uint)50, (ushort)c.V0);
        c.V0 = (c.S1 <= (uint)19 ? 1U : 0U);
        p0.WriteU8(c.S0 + (uint)43, (byte)0);
        c.S0 = p0.ReadU32(c.S0);
        if (c.V0 != 0)
        {
            c.V0 = (uint)20;
            goto l34;
        }
        c.V0 = (uint)20;
        // After the four passes, +128 gets 112 and the sub-step advances through the shared
        // increment.
        c.V0 = p0.ReadU16(c.S2 + (uint)46);
        c.V1 = (uint)112;
        p0.WriteU32(c.S2 + (uint)128, c.V1);
        // Shared advance: V0 must already hold the value read from +46. It is incremented and
        // stored back.
        l13_l28_0:
        c.V0 = c.V0 + (uint)1;
        p0.WriteU16(c.S2 + (uint)46, (ushort)c.V0);
        goto l15;
        // Sub-step 2 passes each node of the +140 list to RBO4_StageNamePopupDissolver in A0, then
        // counts +128 down. Starting from 112, the sub-step advances on the 112th frame.
        l10:
        c.S0 = p0.ReadU32(c.S2 + (uint)140);
        if (c.S0 != (uint)0)
        {
            l35:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = (uint)2149200132;
            RBO4_StageNamePopupDissolver(c, m);
            c.S0 = p0.ReadU32(c.S0);
            if (c.S0 != (uint)0)
            {
                goto l35;
            }
        }
        c.V0 = p0.ReadU32(c.S2 + (uint)128);
        c.V0 = c.V0 - (uint)1;
        if (c.V0 != 0)
        {
            p0.WriteU32(c.S2 + (uint)128, c.V0);
            goto l15;
        }
        p0.WriteU32(c.S2 + (uint)128, c.V0);
        l9_l0_l0_0:
        c.V0 = p0.ReadU16(c.S2 + (uint)46);
        goto l13_l28_0;
        // Sub-step 3 also calls RBO4_StageNamePopupDissolver on every +140 node. It then moves the
        // +132 node's pairs by 2 per frame: +10/+22, +20 and +44 rise, while +8, +32 and +34/+46
        // fall.
        l13:
        c.S0 = p0.ReadU32(c.S2 + (uint)140);
        if (c.S0 != (uint)0)
        {
            l36:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = (uint)2149200212;
            RBO4_StageNamePopupDissolver(c, m);
            c.S0 = p0.ReadU32(c.S0);
            if (c.S0 != (uint)0)
            {
                goto l36;
            }
        }
        c.S0 = p0.ReadU32(c.S2 + (uint)132);
        c.V0 = (uint)p0.ReadU16(c.S0 + (uint)10);
        c.V1 = (uint)p0.ReadU16(c.S0 + (uint)8);
        c.V0 = c.V0 + (uint)2;
        p0.WriteU16(c.S0 + (uint)10, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)22, (ushort)c.V0);
        c.V0 = (uint)p0.ReadU16(c.S0 + (uint)34);
        c.V1 = c.V1 - (uint)2;
        p0.WriteU16(c.S0 + (uint)8, (ushort)c.V1);
        c.V1 = (uint)p0.ReadU16(c.S0 + (uint)32);
        c.A0 = (uint)(short)p0.ReadU16(c.S0 + (uint)10);
        c.V0 = c.V0 - (uint)2;
        p0.WriteU16(c.S0 + (uint)34, (ushort)c.V0);
        p0.WriteU16(c.S0 + (uint)46, (ushort)c.V0);
        c.V0 = (uint)p0.ReadU16(c.S0 + (uint)20);
        c.V1 = c.V1 - (uint)2;
        p0.WriteU16(c.S0 + (uint)32, (ushort)c.V1);
        c.V1 = (uint)(short)p0.ReadU16(c.S0 + (uint)34);
        c.V0 = c.V0 + (uint)2;
        p0.WriteU16(c.S0 + (uint)20, (ushort)c.V0);
        c.V0 = (uint)p0.ReadU16(c.S0 + (uint)44);
        // When signed +34 drops below signed +10, the entity is destroyed. For example, with +10
        // at 153 and +34 at 201, they meet at 177 after 12 frames and cross on the 13th (179
        // against 175).
        c.V1 = (int)c.V1 < (int)c.A0 ? 1U : 0U;
        c.V0 = c.V0 + (uint)2;
        if (c.V1 == 0)
        {
            p0.WriteU16(c.S0 + (uint)44, (ushort)c.V0);
            goto l15;
        }
        p0.WriteU16(c.S0 + (uint)44, (ushort)c.V0);
        // Destroys the entity through DestroyEntity_rbo4 with the entity pointer in A0. It then
        // restores the saved registers and returns without printing.
        l14:
        c.A0 = c.S2;
        c.RA = (uint)2149200340;
        DestroyEntity_rbo4(c, m);
        c.RA = p0.ReadU32(c.SP + (uint)164);
        c.S4 = p0.ReadU32(c.SP + (uint)160);
        c.S3 = p0.ReadU32(c.SP + (uint)156);
        c.S2 = p0.ReadU32(c.SP + (uint)152);
        c.S1 = p0.ReadU32(c.SP + (uint)148);
        c.S0 = p0.ReadU32(c.SP + (uint)144);
        c.SP = c.SP + (uint)168;
        return;
        // Normal end of a frame: prints the step (+44) and then the sub-step (+46) with FntPrint,
        // using two format strings at fixed addresses. It then restores the saved registers and
        // releases the frame.
        l15:
        c.A1 = p0.ReadU16(c.S2 + (uint)44);
        c.A0 = (uint)2149122048;
        c.A0 = c.A0 + (uint)29992;
        c.RA = (uint)2149200368;
        SoTN_main.FntPrint(c, m);
        c.A1 = p0.ReadU16(c.S2 + (uint)46);
        c.A0 = (uint)2149122048;
        c.A0 = c.A0 + (uint)30008;
        c.RA = (uint)2149200388;
        SoTN_main.FntPrint(c, m);
        c.RA = p0.ReadU32(c.SP + (uint)164);
        c.S4 = p0.ReadU32(c.SP + (uint)160);
        c.S3 = p0.ReadU32(c.SP + (uint)156);
        c.S2 = p0.ReadU32(c.SP + (uint)152);
        c.S1 = p0.ReadU32(c.SP + (uint)148);
        c.S0 = p0.ReadU32(c.SP + (uint)144);
        c.SP = c.SP + (uint)168;
    }
}
