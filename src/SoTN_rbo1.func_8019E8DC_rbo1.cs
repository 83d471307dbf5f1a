/*
 * Runs a per-frame state machine for the entity whose address arrives in A0. It keeps a step at
 * +44, a substep at +46, a countdown at +128 and two brightness levels at +144 and +146. Step 0
 * claims and lays out a linked list of nodes, step 1 plays five opening substeps through a guest
 * jump table, step 2 waits, and step 3 plays closing substeps until the entity is destroyed. Every
 * helper shares state through CpuContext: S2 holds the entity, S0 is the node cursor and S1 the
 * loop counter. Each frame that is not destroyed or abandoned prints the step and the substep with
 * FntPrint.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;            // For MethodImplOptions
using ZalriVel.Runtime;                          // For Interrupts
using ZalriVel.Runtime.Memory;                   // For IMemory, PSMemory
using ZalriVel.Runtime.Context;                  // For CpuContext
using ZalriVel.Runtime.Dispatch;                 // For Dispatcher


public static unsafe partial class SoTN_rbo1 {
    /// <summary>
    /// Outcome of one frame's work. Print sends the wrapper to its two FntPrint calls. Destroy
    /// hands the entity to DestroyEntity_rbo1. Abandon ends the wrapper at once, with no printing
    /// and no register restore.
    /// </summary>
    private enum StageNamePopupResult {
        Print,
        Destroy,
        Abandon
    }

    /// <summary>
    /// Entry point for one frame. The helpers below run inside this frame and depend on S2 being
    /// set to the entity before any of them is called.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019E8DC_rbo1(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;

        // Reserves a 168-byte frame and saves RA and S0–S4 at offsets 144–164. The helpers
        // overwrite S0–S4 freely (S3 and S4 in the layout and scatter code), so the epilogue must
        // restore them from these exact slots.
        c.SP = c.SP - 168u;
        mem.WriteU32(c.SP + 152u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 164u, c.RA);
        mem.WriteU32(c.SP + 160u, c.S4);
        mem.WriteU32(c.SP + 156u, c.S3);
        mem.WriteU32(c.SP + 148u, c.S1);
        mem.WriteU32(c.SP + 144u, c.S0);

        // All branching on step and substep happens in here. The wrapper only acts on the returned
        // outcome.
        StageNamePopupResult result = StageNamePopupStep_rbo1(c, m, mem);
        if (result == StageNamePopupResult.Abandon) {
            // An unknown jump-table target was dispatched as a tail call.
            return;
        }

        // Destroy path: A0 carries the entity to DestroyEntity_rbo1, and the debug print is
        // skipped for this frame.
        if (result == StageNamePopupResult.Destroy) {
            c.A0 = c.S2;
            c.RA = 2149184780u;
            DestroyEntity_rbo1(c, m);
        } else {
            // Prints the step and the sub-step.
            c.A1 = mem.ReadU16(c.S2 + 44u);
            // A0 is a guest format-string address and A1 the step halfword. RA is set to a fixed
            // guest address before each call so that code reading RA sees this call site.
            c.A0 = 2149122048u;
            c.A0 = c.A0 + 8064u;
            c.RA = 2149184808u;
            SoTN_main.FntPrint(c, m);
            c.A1 = mem.ReadU16(c.S2 + 46u);
            c.A0 = 2149122048u;
            c.A0 = c.A0 + 8080u;
            c.RA = 2149184828u;
            SoTN_main.FntPrint(c, m);
        }

        // Epilogue mirrors the prologue slot for slot. Abandon returns before this point and skips
        // it.
        c.RA = mem.ReadU32(c.SP + 164u);
        c.S4 = mem.ReadU32(c.SP + 160u);
        c.S3 = mem.ReadU32(c.SP + 156u);
        c.S2 = mem.ReadU32(c.SP + 152u);
        c.S1 = mem.ReadU32(c.SP + 148u);
        c.S0 = mem.ReadU32(c.SP + 144u);
        c.SP = c.SP + 168u;
    }

    /// <summary>
    /// Chooses the step handler from the halfword at +44. It also leaves A2=1, A1=2 and A0=step in
    /// registers, and StageNamePopupClose_rbo1 later compares the substep against those values.
    /// </summary>
    private static StageNamePopupResult StageNamePopupStep_rbo1(CpuContext c, IMemory m, PSMemory mem) {
        c.A0 = mem.ReadU16(c.S2 + 44u);
        c.A2 = 1u;
        // Step 1 (opening). V0 is computed here only to match the register state of the other
        // path.
        if (c.A0 == c.A2) {
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            return StageNamePopupOpen_rbo1(c, m, mem);
        }
        c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
        // A1=2 is set before the branch because the step-3 path reads it as the substep value for
        // the dissolve stage.
        c.A1 = 2u;
        if (c.V0 != 0u) {
            if (c.A0 != 0u) {
                return StageNamePopupResult.Print;
            }
            // Step 0: a failed init destroys the entity. A successful init falls straight into the
            // opening dispatch in the same frame, so the first substep runs immediately.
            if (!StageNamePopupInit_rbo1(c, m, mem)) {
                return StageNamePopupResult.Destroy;
            }
            return StageNamePopupOpen_rbo1(c, m, mem);
        }
        c.V0 = 3u;
        // Step 2 counts down. Step 3 closes, and any step above 3 only prints.
        if (c.A0 == c.A1) {
            return StageNamePopupCountDown_rbo1(c, mem);
        }
        if (c.A0 != c.V0) {
            return StageNamePopupResult.Print;
        }
        return StageNamePopupClose_rbo1(c, m, mem);
    }

    /// <summary>
    /// Claims the node list and writes every node's starting values. It returns false, and so
    /// destroys the entity, if either global guard is set or no list index comes back. The node
    /// roles it records are node 1 at +124, node 5 at +136, node 7 at +132 and node 8 at +140.
    /// </summary>
    private static bool StageNamePopupInit_rbo1(CpuContext c, IMemory m, PSMemory mem) {
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 30996u);
        // A nonzero global word here blocks creation.
        if (c.V0 != 0u) {
            return false;
        }
        // StageNamePopupOpenFinish_rbo1 sets this byte to 1, so after one completed opening any
        // later init fails here while the byte stays set.
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU8(c.V0 - 16914u);
        if (c.V0 != 0u) {
            return false;
        }
        // Runs the shared entity initializer with a guest init record before the node list is
        // requested.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1112u;
        c.RA = 2149181812u;
        RBO1_InitializeEntity(c, m);
        // Calls a function pointer read from a global word with A0=4 and A1=87. The number 87
        // matches the nodes laid out below: 4 + 1 + 1 + 1 + 40 + 40.
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = 87u;
        c.RA = 2149181836u;
        Dispatcher.Call(c, m, c.V0);
        // Sign-extends the low 16 bits of the result, so 0xFFFF becomes -1, which means no index
        // is available.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        bool noIndex = c.A0 == c.V0;
        c.V0 = c.A0 << 1;
        if (noIndex) {
            return false;
        }
        // Index times 52 plus the table base.
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        // The entity stores the index at +100 and the list head at +124, and bit 23 (0x800000) is
        // set in its flags word at +52.
        c.V0 = mem.ReadU32(c.S2 + 52u);
        c.V1 = 8388608u;
        mem.WriteU32(c.S2 + 100u, c.A0);
        mem.WriteU32(c.S2 + 124u, c.S0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S2 + 52u, c.V0);
        // Walks every node through its first word, the link, until it reaches null, and marks each
        // node's halfword +50 with 8 before the detailed layout.
        if (c.S0 != 0u) {
            c.V0 = 8u;
            do {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        // Restarts at the head. The constants are held in registers because the unrolled writes
        // below reuse them many times.
        c.S0 = mem.ReadU32(c.S2 + 124u);
        c.S1 = 0u;
        c.S3 = 17u;
        c.T7 = 415u;
        c.T2 = 4u;
        c.T1 = 120u;
        c.T0 = 40u;
        c.A3 = 12u;
        c.A2 = 157u;
        c.A1 = 128u;
        c.A0 = 197u;
        c.V1 = 8u;
        c.V0 = 192u;
        // Each pass writes two nodes, and S1 stops the loop after two passes, so nodes 1–4 are
        // set. V0 = 192 − S1 puts 192 at +38 of nodes 1–2 and 191 at +38 of nodes 3–4.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1u;
            c.T4 = 124u;
            c.T6 = 64u;
            c.T3 = 104u;
            mem.WriteU16(c.S0 + 26u, (ushort)c.S3);
            mem.WriteU16(c.S0 + 14u, (ushort)c.T7);
            mem.WriteU8(c.S0 + 36u, (byte)c.T2);
            mem.WriteU8(c.S0 + 12u, (byte)c.T2);
            mem.WriteU8(c.S0 + 48u, (byte)c.T1);
            mem.WriteU8(c.S0 + 24u, (byte)c.T1);
            mem.WriteU8(c.S0 + 25u, (byte)0);
            mem.WriteU8(c.S0 + 13u, (byte)0);
            mem.WriteU8(c.S0 + 49u, (byte)c.T0);
            mem.WriteU8(c.S0 + 37u, (byte)c.T0);
            mem.WriteU16(c.S0 + 8u, (ushort)c.A3);
            mem.WriteU16(c.S0 + 32u, (ushort)c.A3);
            mem.WriteU16(c.S0 + 10u, (ushort)c.A2);
            mem.WriteU16(c.S0 + 22u, (ushort)c.A2);
            mem.WriteU16(c.S0 + 20u, (ushort)c.A1);
            mem.WriteU16(c.S0 + 44u, (ushort)c.A1);
            mem.WriteU16(c.S0 + 34u, (ushort)c.A0);
            mem.WriteU16(c.S0 + 46u, (ushort)c.A0);
            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.S0 = mem.ReadU32(c.S0);
            c.T5 = 244u;
            mem.WriteU16(c.S0 + 26u, (ushort)c.S3);
            mem.WriteU16(c.S0 + 14u, (ushort)c.T7);
            mem.WriteU8(c.S0 + 36u, (byte)c.V1);
            mem.WriteU8(c.S0 + 12u, (byte)c.V1);
            mem.WriteU8(c.S0 + 48u, (byte)c.T4);
            mem.WriteU8(c.S0 + 24u, (byte)c.T4);
            mem.WriteU8(c.S0 + 25u, (byte)c.T6);
            mem.WriteU8(c.S0 + 13u, (byte)c.T6);
            mem.WriteU8(c.S0 + 49u, (byte)c.T3);
            mem.WriteU8(c.S0 + 37u, (byte)c.T3);
            mem.WriteU16(c.S0 + 8u, (ushort)c.A1);
            mem.WriteU16(c.S0 + 32u, (ushort)c.A1);
            mem.WriteU16(c.S0 + 10u, (ushort)c.A2);
            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            mem.WriteU16(c.S0 + 22u, (ushort)c.A2);
            mem.WriteU16(c.S0 + 20u, (ushort)c.T5);
            mem.WriteU16(c.S0 + 44u, (ushort)c.T5);
            mem.WriteU16(c.S0 + 34u, (ushort)c.A0);
            mem.WriteU16(c.S0 + 46u, (ushort)c.A0);
            mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.S0 = mem.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = 192u;
        }
        c.V0 = 192u;
        c.S1 = 0u;
        c.T8 = 17u;
        c.S4 = 415u;
        c.T2 = 17u;
        c.A2 = 413u;
        c.V0 = 4u;
        // S0 now points to node 5, which is kept at +136 and later shaded by the level at +144.
        mem.WriteU32(c.S2 + 136u, c.S0);
        mem.WriteU8(c.S0 + 36u, (byte)c.V0);
        mem.WriteU8(c.S0 + 12u, (byte)c.V0);
        c.V0 = 120u;
        c.T1 = 40u;
        c.A1 = 12u;
        c.A0 = 157u;
        mem.WriteU8(c.S0 + 48u, (byte)c.V0);
        mem.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = 128u;
        c.V1 = 197u;
        c.T0 = 191u;
        c.A3 = 8u;
        mem.WriteU16(c.S0 + 26u, (ushort)c.T2);
        mem.WriteU16(c.S0 + 14u, (ushort)c.A2);
        mem.WriteU8(c.S0 + 25u, (byte)0);
        mem.WriteU8(c.S0 + 13u, (byte)0);
        mem.WriteU8(c.S0 + 49u, (byte)c.T1);
        mem.WriteU8(c.S0 + 37u, (byte)c.T1);
        mem.WriteU16(c.S0 + 8u, (ushort)c.A1);
        mem.WriteU16(c.S0 + 32u, (ushort)c.A1);
        mem.WriteU16(c.S0 + 10u, (ushort)c.A0);
        mem.WriteU16(c.S0 + 22u, (ushort)c.A0);
        mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
        mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
        mem.WriteU16(c.S0 + 38u, (ushort)c.T0);
        mem.WriteU16(c.S0 + 50u, (ushort)c.A3);
        // Node 6 gets the same halfwords as node 5 but different bytes at +12/+36, +13/+25,
        // +24/+48 and +37/+49.
        c.S0 = mem.ReadU32(c.S0);
        c.T7 = 12u;
        mem.WriteU16(c.S0 + 14u, (ushort)c.A2);
        c.A2 = 8u;
        mem.WriteU16(c.S0 + 26u, (ushort)c.T2);
        mem.WriteU8(c.S0 + 36u, (byte)c.A2);
        mem.WriteU8(c.S0 + 12u, (byte)c.A2);
        mem.WriteU8(c.S0 + 48u, (byte)c.T4);
        mem.WriteU8(c.S0 + 24u, (byte)c.T4);
        mem.WriteU8(c.S0 + 25u, (byte)c.T6);
        mem.WriteU8(c.S0 + 13u, (byte)c.T6);
        mem.WriteU8(c.S0 + 49u, (byte)c.T3);
        mem.WriteU8(c.S0 + 37u, (byte)c.T3);
        mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 10u, (ushort)c.A0);
        mem.WriteU16(c.S0 + 22u, (ushort)c.A0);
        mem.WriteU16(c.S0 + 20u, (ushort)c.T5);
        mem.WriteU16(c.S0 + 44u, (ushort)c.T5);
        mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
        mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
        mem.WriteU16(c.S0 + 38u, (ushort)c.T0);
        mem.WriteU16(c.S0 + 50u, (ushort)c.A3);
        // Node 7 is kept at +132 for the expand and collapse stages, and byte +7 is set to 3 for
        // it alone.
        c.S0 = mem.ReadU32(c.S0);
        c.S3 = 128u;
        mem.WriteU32(c.S2 + 132u, c.S0);
        mem.WriteU8(c.S0 + 12u, (byte)0);
        c.V1 = mem.ReadU8(c.S0 + 12u);
        c.A3 = 4u;
        mem.WriteU8(c.S0 + 24u, (byte)c.T6);
        c.A0 = mem.ReadU8(c.S0 + 24u);
        c.V0 = 3u;
        mem.WriteU8(c.S0 + 7u, (byte)c.V0);
        c.V0 = 26u;
        mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = 351u;
        mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
        c.V0 = 192u;
        mem.WriteU8(c.S0 + 13u, (byte)c.V0);
        mem.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.V0 = 255u;
        mem.WriteU8(c.S0 + 37u, (byte)c.V0);
        mem.WriteU8(c.S0 + 49u, (byte)c.V0);
        c.V0 = 155u;
        mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
        c.V0 = 199u;
        mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
        c.V0 = 16u;
        mem.WriteU16(c.S0 + 8u, (ushort)c.A1);
        mem.WriteU16(c.S0 + 32u, (ushort)c.A1);
        mem.WriteU16(c.S0 + 20u, (ushort)c.T5);
        mem.WriteU16(c.S0 + 44u, (ushort)c.T5);
        mem.WriteU8(c.S0 + 4u, (byte)c.V0);
        mem.WriteU8(c.S0 + 5u, (byte)c.T1);
        mem.WriteU8(c.S0 + 36u, (byte)c.V1);
        mem.WriteU8(c.S0 + 48u, (byte)c.A0);
        mem.WriteU8(c.S0 + 6u, (byte)0);
        // Bytes 16, 40, 0 at +4..+6 are read back as one word and copied to +16. Bytes 8, 0, 56 at
        // +28..+30 are copied to +40, so the four colour groups share two colours.
        c.V1 = mem.ReadU32(c.S0 + 4u);
        c.V0 = 56u;
        mem.WriteU8(c.S0 + 28u, (byte)c.A2);
        mem.WriteU8(c.S0 + 29u, (byte)0);
        mem.WriteU8(c.S0 + 30u, (byte)c.V0);
        c.A0 = mem.ReadU32(c.S0 + 28u);
        c.V0 = 176u;
        mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
        c.V0 = 29u;
        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
        mem.WriteU32(c.S0 + 16u, c.V1);
        mem.WriteU32(c.S0 + 40u, c.A0);
        // Node 8 starts the 80 strip nodes. It is kept at +140 and is where the scatter and
        // dissolve stages begin.
        c.S0 = mem.ReadU32(c.S0);
        c.A2 = 120u;
        mem.WriteU32(c.S2 + 140u, c.S0);
        c.V1 = c.S1 + 157u;
        // Forty strip nodes, one per row i from 0 to 39. Halfwords +10/+22 get 157+i, +34/+46 get
        // 158+i, bytes +13/+25 get i, +37/+49 get i+1, and the horizontal halfwords get 12 and
        // 128.
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = c.S1 + 158u;
            c.A1 = c.S1;
            c.V0 = c.S1 + 1u;
            c.S1 = c.V0;
            c.V0 = c.S1;
            mem.WriteU8(c.S0 + 49u, (byte)c.V0);
            mem.WriteU8(c.S0 + 37u, (byte)c.V0);
            c.V0 = 168u;
            mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
            mem.WriteU8(c.S0 + 4u, (byte)c.A2);
            mem.WriteU8(c.S0 + 5u, (byte)c.A2);
            mem.WriteU8(c.S0 + 6u, (byte)c.V0);
            // Bytes 120, 120, 168 are read back as a word, including byte +7, and copied to +16,
            // +28 and +40. All four colour groups therefore match.
            c.V1 = mem.ReadU32(c.S0 + 4u);
            mem.WriteU16(c.S0 + 34u, (ushort)c.A0);
            mem.WriteU16(c.S0 + 46u, (ushort)c.A0);
            c.A0 = mem.ReadU32(c.S0 + 4u);
            mem.WriteU8(c.S0 + 25u, (byte)c.A1);
            mem.WriteU8(c.S0 + 13u, (byte)c.A1);
            c.A1 = mem.ReadU32(c.S0 + 4u);
            c.V0 = 192u;
            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0);
            mem.WriteU16(c.S0 + 26u, (ushort)c.T8);
            mem.WriteU16(c.S0 + 14u, (ushort)c.S4);
            mem.WriteU16(c.S0 + 8u, (ushort)c.T7);
            mem.WriteU16(c.S0 + 32u, (ushort)c.T7);
            mem.WriteU16(c.S0 + 20u, (ushort)c.S3);
            mem.WriteU16(c.S0 + 44u, (ushort)c.S3);
            mem.WriteU8(c.S0 + 12u, (byte)c.A3);
            mem.WriteU8(c.S0 + 36u, (byte)c.A3);
            mem.WriteU8(c.S0 + 48u, (byte)c.A2);
            mem.WriteU8(c.S0 + 24u, (byte)c.A2);
            mem.WriteU16(c.S0 + 50u, (ushort)c.T7);
            mem.WriteU32(c.S0 + 16u, c.V1);
            mem.WriteU32(c.S0 + 28u, c.A0);
            mem.WriteU32(c.S0 + 40u, c.A1);
            c.S0 = mem.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.V1 = c.S1 + 157u;
        }
        c.V1 = c.S1 + 157u;
        c.S1 = 0u;
        c.T4 = 17u;
        c.T3 = 128u;
        c.T2 = 244u;
        c.T1 = 8u;
        c.T0 = 124u;
        c.A3 = 120u;
        c.V1 = c.S1 + 157u;
        // A second set of 40 rows on the same vertical range, with horizontal halfwords 128 and
        // 244. The row bytes are offset by 64 (i+64 and i+65), and bytes +12/+36 and +24/+48 are 8
        // and 124.
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = c.S1 + 158u;
            c.A1 = c.S1 + 64u;
            c.V0 = 415u;
            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 168u;
            mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
            mem.WriteU8(c.S0 + 4u, (byte)c.A3);
            mem.WriteU8(c.S0 + 5u, (byte)c.A3);
            mem.WriteU8(c.S0 + 6u, (byte)c.V0);
            c.V1 = mem.ReadU32(c.S0 + 4u);
            c.A2 = c.S1 + 65u;
            mem.WriteU16(c.S0 + 34u, (ushort)c.A0);
            mem.WriteU16(c.S0 + 46u, (ushort)c.A0);
            c.A0 = mem.ReadU32(c.S0 + 4u);
            c.S1 = c.S1 + 1u;
            mem.WriteU8(c.S0 + 25u, (byte)c.A1);
            mem.WriteU8(c.S0 + 13u, (byte)c.A1);
            c.A1 = mem.ReadU32(c.S0 + 4u);
            c.V0 = 192u;
            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 12u;
            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0);
            mem.WriteU16(c.S0 + 26u, (ushort)c.T4);
            mem.WriteU16(c.S0 + 8u, (ushort)c.T3);
            mem.WriteU16(c.S0 + 32u, (ushort)c.T3);
            mem.WriteU16(c.S0 + 20u, (ushort)c.T2);
            mem.WriteU16(c.S0 + 44u, (ushort)c.T2);
            mem.WriteU8(c.S0 + 12u, (byte)c.T1);
            mem.WriteU8(c.S0 + 36u, (byte)c.T1);
            mem.WriteU8(c.S0 + 48u, (byte)c.T0);
            mem.WriteU8(c.S0 + 24u, (byte)c.T0);
            mem.WriteU8(c.S0 + 49u, (byte)c.A2);
            mem.WriteU8(c.S0 + 37u, (byte)c.A2);
            mem.WriteU32(c.S0 + 16u, c.V1);
            mem.WriteU32(c.S0 + 28u, c.A0);
            mem.WriteU32(c.S0 + 40u, c.A1);
            c.S0 = mem.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.V1 = c.S1 + 157u;
        }
        c.V1 = c.S1 + 157u;
        c.V0 = 32u;
        // Sets the countdown that StageNamePopupOpenWait_rbo1 consumes before the box appears.
        mem.WriteU32(c.S2 + 128u, c.V0);
        return true;
    }

    /// <summary>
    /// Reads the word at table base + 8096 + substep×4 and maps it to a local handler. For example,
    /// substep 2 reads base + 8104. A substep of 5 or more, compared unsigned, only prints.
    /// </summary>
    private static StageNamePopupResult StageNamePopupOpen_rbo1(CpuContext c, IMemory m, PSMemory mem) {
        c.V1 = mem.ReadU16(c.S2 + 46u);
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        bool inTable = c.V0 != 0u;
        c.V0 = c.V1 << 2;
        if (!inTable) {
            return StageNamePopupResult.Print;
        }
        c.At = 2149122048u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 8096u);
        switch (c.V0) {
            case 2149183040u:
                return StageNamePopupOpenWait_rbo1(c, mem);
            case 2149183120u:
                return StageNamePopupOpenExpand_rbo1(c, mem);
            case 2149183272u:
                return StageNamePopupOpenFadeIn_rbo1(c, m, mem);
            case 2149183416u:
                return StageNamePopupOpenCrossFade_rbo1(c, m, mem);
            case 2149183792u:
                return StageNamePopupOpenFinish_rbo1(c, mem);
            // Any target with no local handler is run through the dispatcher, and the frame ends
            // as Abandon.
            default:
                Dispatcher.Call(c, m, c.V0);
                return StageNamePopupResult.Abandon;
        }
    }

    /// <summary>
    /// The caller must first load V0 with the current substep from +46. This helper stores V0+1
    /// there and reports Print.
    /// </summary>
    private static StageNamePopupResult StageNamePopupNextSubstep_rbo1(CpuContext c, PSMemory mem) {
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
        return StageNamePopupResult.Print;
    }

    /// <summary>
    /// Shades one node per call. It copies the low byte of the entity halfword at levelOffset into
    /// the three colour bytes of all four groups and leaves +7, +19, +31 and +43 untouched. It then
    /// increments S1, sets V0 to 1 while S1 &lt; 2 and moves S0 to the next node. Callers zero S1
    /// first, so their loops cover exactly two nodes.
    /// </summary>
    private static void StageNamePopupShade_rbo1(CpuContext c, PSMemory mem, uint levelOffset) {
        c.V0 = mem.ReadU8(c.S2 + levelOffset);
        c.S1 = c.S1 + 1u;
        mem.WriteU8(c.S0 + 42u, (byte)c.V0);
        mem.WriteU8(c.S0 + 41u, (byte)c.V0);
        mem.WriteU8(c.S0 + 40u, (byte)c.V0);
        mem.WriteU8(c.S0 + 30u, (byte)c.V0);
        mem.WriteU8(c.S0 + 29u, (byte)c.V0);
        mem.WriteU8(c.S0 + 28u, (byte)c.V0);
        mem.WriteU8(c.S0 + 18u, (byte)c.V0);
        mem.WriteU8(c.S0 + 17u, (byte)c.V0);
        mem.WriteU8(c.S0 + 16u, (byte)c.V0);
        mem.WriteU8(c.S0 + 6u, (byte)c.V0);
        mem.WriteU8(c.S0 + 5u, (byte)c.V0);
        mem.WriteU8(c.S0 + 4u, (byte)c.V0);
        c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
        c.S0 = mem.ReadU32(c.S0);
    }

    /// <summary>
    /// The countdown starts at 32 and is decremented while it is nonzero, so the 33rd call is the
    /// one that proceeds.
    /// </summary>
    private static StageNamePopupResult StageNamePopupOpenWait_rbo1(CpuContext c, PSMemory mem) {
        c.V0 = mem.ReadU32(c.S2 + 128u);
        bool expired = c.V0 == 0u;
        c.V0 = c.V0 - 1u;
        if (!expired) {
            mem.WriteU32(c.S2 + 128u, c.V0);
            return StageNamePopupResult.Print;
        }
        // Collapses node 7 so that all four halfword pairs equal (128, 177), sets its +50 to 21,
        // and moves to the next substep.
        c.S0 = mem.ReadU32(c.S2 + 132u);
        c.V0 = 128u;
        mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = 177u;
        mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
        c.V0 = 21u;
        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 46u);
        return StageNamePopupNextSubstep_rbo1(c, mem);
    }

    /// <summary>
    /// Each call widens node 7. While +10 is 156 or more, it drops by 4 and +34 rises by 4, so 177
    /// reaches 153 after 6 calls. While +8 is 13 or more, it drops by 8 and +20 rises by 8, so 128
    /// reaches 8 (and +20 reaches 248) after 15 calls.
    /// </summary>
    private static StageNamePopupResult StageNamePopupOpenExpand_rbo1(CpuContext c, PSMemory mem) {
        c.S0 = mem.ReadU32(c.S2 + 132u);
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 10u);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < 156 ? 1 : 0);
        c.A0 = 0u;
        if (c.V0 == 0u) {
            c.A0 = 1u;
            c.V0 = mem.ReadU16(c.S0 + 34u);
            c.V1 = c.V1 - 4u;
            mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
            c.V0 = c.V0 + 4u;
            mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
        }
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 8u);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < 13 ? 1 : 0);
        if (c.V0 == 0u) {
            c.A0 = c.A0 | 1u;
            c.V0 = mem.ReadU16(c.S0 + 20u);
            c.V1 = c.V1 - 8u;
            mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
            c.V0 = c.V0 + 8u;
            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        }
        // A0 is nonzero while either direction still moved this frame. Only when both are done
        // does the stage reset the countdown and both levels.
        c.V0 = c.A0 & 255u;
        if (c.V0 != 0u) {
            return StageNamePopupResult.Print;
        }
        c.V0 = mem.ReadU16(c.S2 + 46u);
        mem.WriteU32(c.S2 + 128u, 0u);
        mem.WriteU16(c.S2 + 144u, (ushort)0);
        mem.WriteU16(c.S2 + 146u, (ushort)0);
        return StageNamePopupNextSubstep_rbo1(c, mem);
    }

    /// <summary>
    /// Raises the level at +144 by 3 per frame, giving 3, 6, …, 129. The substep advances on the
    /// 43rd frame, but nodes 5 and 6 are still shaded in that frame.
    /// </summary>
    private static StageNamePopupResult StageNamePopupOpenFadeIn_rbo1(CpuContext c, IMemory m, PSMemory mem) {
        c.V0 = mem.ReadU16(c.S2 + 144u);
        c.V0 = c.V0 + 3u;
        mem.WriteU16(c.S2 + 144u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
        c.S1 = 0u;
        if (c.V0 == 0u) {
            c.V0 = mem.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }
        // Node 5 gets +50 = 117 before the loop and node 6 gets it between the two shade calls, so
        // both use 117.
        c.S0 = mem.ReadU32(c.S2 + 136u);
        c.V1 = 117u;
        mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
        while (true) {
            Interrupts.Poll(c, m);
            StageNamePopupShade_rbo1(c, mem, 144u);
            if (c.V0 == 0u) {
                return StageNamePopupResult.Print;
            }
            mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
        }
    }

    /// <summary>
    /// Lowers the level at +144 by 2 for nodes 5–6, which are drawn with +50 = 53. It then raises
    /// the level at +146 for nodes 1–4. Nodes 1–2 are drawn with 53 and nodes 3–4 with 21.
    /// </summary>
    private static StageNamePopupResult StageNamePopupOpenCrossFade_rbo1(CpuContext c, IMemory m, PSMemory mem) {
        c.V0 = mem.ReadU16(c.S2 + 144u);
        c.V0 = c.V0 - 2u;
        mem.WriteU16(c.S2 + 144u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.S1 = 0u;
        // Shifting into the sign bit detects a 16-bit value below zero, which is then clamped to
        // 0.
        if ((int)c.V0 < 0) {
            mem.WriteU16(c.S2 + 144u, (ushort)0);
        }
        c.S0 = mem.ReadU32(c.S2 + 136u);
        c.V1 = 53u;
        do {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
            StageNamePopupShade_rbo1(c, mem, 144u);
        } while (c.V0 != 0u);
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 144u);
        c.V1 = c.V0;
        // While +144 is nonzero, +146 = 128 − (+144); for example 100 gives 28. Once +144 reaches
        // 0, +146 grows by 4 per frame.
        if (c.V0 == 0u) {
            c.V0 = mem.ReadU16(c.S2 + 146u);
            c.V0 = c.V0 + 4u;
        } else {
            c.V0 = 128u;
            c.V0 = c.V0 - c.V1;
        }
        mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 146u);
        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
        c.S1 = 0u;
        // When +146 reaches 128 or more, it is clamped to 128 and the opening moves to its last
        // substep.
        if (c.V0 == 0u) {
            c.V0 = mem.ReadU16(c.S2 + 46u);
            c.V1 = 128u;
            mem.WriteU16(c.S2 + 146u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }
        c.S0 = mem.ReadU32(c.S2 + 124u);
        c.V1 = 53u;
        do {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
            StageNamePopupShade_rbo1(c, mem, 146u);
        } while (c.V0 != 0u);
        // S1 is zeroed again so the next loop shades exactly nodes 3–4. Those nodes switch to 21
        // while nodes 1–2 keep 53.
        c.S1 = 0u;
        c.V1 = 21u;
        mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
        while (true) {
            Interrupts.Poll(c, m);
            StageNamePopupShade_rbo1(c, mem, 146u);
            if (c.V0 == 0u) {
                return StageNamePopupResult.Print;
            }
            mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
        }
    }

    /// <summary>
    /// Ends the opening. Node 5 gets +50 = 8, a 64-frame countdown is armed for step 2, and the
    /// global guard byte checked in init is set.
    /// </summary>
    private static StageNamePopupResult StageNamePopupOpenFinish_rbo1(CpuContext c, PSMemory mem) {
        c.S0 = mem.ReadU32(c.S2 + 136u);
        c.V0 = 8u;
        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
        c.V0 = 64u;
        mem.WriteU32(c.S2 + 128u, c.V0);
        c.V0 = 2u;
        mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
        c.V0 = 1u;
        mem.WriteU16(c.S2 + 46u, (ushort)0);
        c.At = 2147745792u;
        mem.WriteU8(c.At - 16914u, (byte)c.V0);
        return StageNamePopupResult.Print;
    }

    /// <summary>
    /// Decrements before testing, so a countdown of 64 switches to step 3, substep 0, on the 64th
    /// call.
    /// </summary>
    private static StageNamePopupResult StageNamePopupCountDown_rbo1(CpuContext c, PSMemory mem) {
        c.V0 = mem.ReadU32(c.S2 + 128u);
        c.V0 = c.V0 - 1u;
        mem.WriteU32(c.S2 + 128u, c.V0);
        if (c.V0 != 0u) {
            return StageNamePopupResult.Print;
        }
        c.V0 = 3u;
        mem.WriteU16(c.S2 + 46u, (ushort)0);
        mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
        return StageNamePopupResult.Print;
    }

    /// <summary>
    /// Substep 0 fades, 1 scatters, 2 dissolves and 3 collapses. The constants come from A2=1, A1=2
    /// and A0=3 left by the step dispatch, so the call order must stay as it is. Other substeps
    /// only print.
    /// </summary>
    private static StageNamePopupResult StageNamePopupClose_rbo1(CpuContext c, IMemory m, PSMemory mem) {
        c.V1 = mem.ReadU16(c.S2 + 46u);
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V1 == c.A2) {
            return StageNamePopupCloseScatter_rbo1(c, m, mem);
        }
        if (c.V0 != 0u) {
            // S1 is zeroed here because the fade-out's shade loop counts from it.
            c.S1 = 0u;
            if (c.V1 == 0u) {
                return StageNamePopupCloseFadeOut_rbo1(c, m, mem);
            }
            return StageNamePopupResult.Print;
        }
        if (c.V1 == c.A1) {
            return StageNamePopupCloseDissolve_rbo1(c, m, mem);
        }
        if (c.V1 != c.A0) {
            return StageNamePopupResult.Print;
        }
        return StageNamePopupCloseCollapse_rbo1(c, m, mem);
    }

    /// <summary>
    /// Skips two links from node 1 to reach node 3. It shades nodes 3–4 with +50 = 21 using +146,
    /// then lowers the level by 4: 128 goes negative on the 33rd call, which clamps it to 0 and
    /// advances the substep.
    /// </summary>
    private static StageNamePopupResult StageNamePopupCloseFadeOut_rbo1(CpuContext c, IMemory m, PSMemory mem) {
        c.S0 = mem.ReadU32(c.S2 + 124u);
        c.S0 = mem.ReadU32(c.S0);
        c.V1 = 21u;
        c.S0 = mem.ReadU32(c.S0);
        do {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
            StageNamePopupShade_rbo1(c, mem, 146u);
        } while (c.V0 != 0u);
        c.V0 = mem.ReadU16(c.S2 + 146u);
        c.V0 = c.V0 - 4u;
        mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            return StageNamePopupResult.Print;
        }
        c.V0 = mem.ReadU16(c.S2 + 46u);
        mem.WriteU16(c.S2 + 146u, (ushort)0);
        return StageNamePopupNextSubstep_rbo1(c, mem);
    }

    /// <summary>
    /// Processes twenty consecutive nodes from S0 and leaves S0 on the node after them so the next
    /// pass continues there. Row i gets colour bytes of 128, byte +19 = 4i (0–76), +43 = 0, +50 =
    /// 53, and the guest call's result masked to 0–3 in +31.
    /// </summary>
    private static void StageNamePopupScatterRow_rbo1(CpuContext c, IMemory m, PSMemory mem, uint returnAddress) {
        c.S1 = 0u;
        c.S3 = 128u;
        c.S4 = 53u;
        c.A1 = c.S1 << 2;
        while (true) {
            Interrupts.Poll(c, m);
            mem.WriteU8(c.S0 + 4u, (byte)c.S3);
            mem.WriteU8(c.S0 + 5u, (byte)c.S3);
            mem.WriteU8(c.S0 + 6u, (byte)c.S3);
            c.V0 = mem.ReadU32(c.S0 + 4u);
            c.V1 = mem.ReadU32(c.S0 + 4u);
            c.A0 = mem.ReadU32(c.S0 + 4u);
            c.S1 = c.S1 + 1u;
            mem.WriteU32(c.S0 + 16u, c.V0);
            mem.WriteU32(c.S0 + 28u, c.V1);
            mem.WriteU32(c.S0 + 40u, c.A0);
            mem.WriteU8(c.S0 + 19u, (byte)c.A1);
            // RA is set to the caller-supplied value so each call site dispatches with its own
            // return address.
            c.RA = returnAddress;
            Dispatcher.Call(c, m, 2149142852u);
            c.V0 = c.V0 & 3u;
            mem.WriteU8(c.S0 + 31u, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
            mem.WriteU8(c.S0 + 43u, (byte)0);
            mem.WriteU16(c.S0 + 50u, (ushort)c.S4);
            c.S0 = mem.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
    }

    /// <summary>
    /// Same as the forward pass except that +19 counts up from −80. Row i stores −(20 − i)×4
    /// truncated to a byte: row 0 gets 176 (−80) and row 19 gets 252 (−4).
    /// </summary>
    private static void StageNamePopupScatterRowReversed_rbo1(CpuContext c, IMemory m, PSMemory mem, uint returnAddress) {
        c.S1 = 0u;
        c.S3 = 128u;
        c.V0 = 20u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1u;
            c.V0 = c.V0 << 2;
            mem.WriteU8(c.S0 + 4u, (byte)c.S3);
            mem.WriteU8(c.S0 + 5u, (byte)c.S3);
            mem.WriteU8(c.S0 + 6u, (byte)c.S3);
            c.V1 = mem.ReadU32(c.S0 + 4u);
            c.A0 = mem.ReadU32(c.S0 + 4u);
            c.A1 = mem.ReadU32(c.S0 + 4u);
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.S0 + 16u, c.V1);
            mem.WriteU32(c.S0 + 28u, c.A0);
            mem.WriteU32(c.S0 + 40u, c.A1);
            mem.WriteU8(c.S0 + 19u, (byte)c.V0);
            c.RA = returnAddress;
            Dispatcher.Call(c, m, 2149142852u);
            c.V0 = c.V0 & 3u;
            mem.WriteU8(c.S0 + 31u, (byte)c.V0);
            c.V0 = 53u;
            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
            mem.WriteU8(c.S0 + 43u, (byte)0);
            c.S0 = mem.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = 20u;
        }
        c.V0 = 20u;
    }

    /// <summary>
    /// Sets +50 = 8 on nodes 1–4; S1 starts at 1, so four passes run. Four 20-node passes then
    /// cover all 80 strips in layout order: left rows 0–19 forward, left 20–39 reversed, right 0–19
    /// forward, right 20–39 reversed. A 112-frame countdown is armed.
    /// </summary>
    private static StageNamePopupResult StageNamePopupCloseScatter_rbo1(CpuContext c, IMemory m, PSMemory mem) {
        c.S0 = mem.ReadU32(c.S2 + 124u);
        c.S1 = 0u;
        c.V1 = 8u;
        c.S1 = c.S1 + 1u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
            mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.S0 = mem.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.S1 = c.S1 + 1u;
        }
        c.S1 = c.S1 + 1u;
        c.S0 = mem.ReadU32(c.S2 + 140u);
        StageNamePopupScatterRow_rbo1(c, m, mem, 2149184188u);
        StageNamePopupScatterRowReversed_rbo1(c, m, mem, 2149184292u);
        StageNamePopupScatterRow_rbo1(c, m, mem, 2149184392u);
        StageNamePopupScatterRowReversed_rbo1(c, m, mem, 2149184496u);
        c.V0 = mem.ReadU16(c.S2 + 46u);
        c.V1 = 112u;
        mem.WriteU32(c.S2 + 128u, c.V1);
        return StageNamePopupNextSubstep_rbo1(c, mem);
    }

    /// <summary>
    /// Calls the dissolver once per node from node 8 up to the null link. The link is read after
    /// each call, so the walk relies on S0 surviving the call.
    /// </summary>
    private static void StageNamePopupDissolveAll_rbo1(CpuContext c, IMemory m, PSMemory mem, uint returnAddress) {
        c.S0 = mem.ReadU32(c.S2 + 140u);
        while (c.S0 != 0u) {
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = returnAddress;
            RBO1_StageNamePopupDissolver(c, m);
            c.S0 = mem.ReadU32(c.S0);
        }
    }

    /// <summary>
    /// Runs the dissolvers for 112 frames, then advances to the collapse.
    /// </summary>
    private static StageNamePopupResult StageNamePopupCloseDissolve_rbo1(CpuContext c, IMemory m, PSMemory mem) {
        StageNamePopupDissolveAll_rbo1(c, m, mem, 2149184572u);
        c.V0 = mem.ReadU32(c.S2 + 128u);
        c.V0 = c.V0 - 1u;
        mem.WriteU32(c.S2 + 128u, c.V0);
        if (c.V0 != 0u) {
            return StageNamePopupResult.Print;
        }
        c.V0 = mem.ReadU16(c.S2 + 46u);
        return StageNamePopupNextSubstep_rbo1(c, mem);
    }

    /// <summary>
    /// Each frame also runs the dissolvers. Node 7's halfwords +10/+22 rise by 2 and +34/+46 fall
    /// by 2, while +8/+32 fall and +20/+44 rise by 2. From 153 and 201 they meet at 177 after 12
    /// frames, and on the 13th +34 (175) is below +10 (179), so the entity is destroyed.
    /// </summary>
    private static StageNamePopupResult StageNamePopupCloseCollapse_rbo1(CpuContext c, IMemory m, PSMemory mem) {
        StageNamePopupDissolveAll_rbo1(c, m, mem, 2149184652u);
        c.S0 = mem.ReadU32(c.S2 + 132u);
        c.V0 = mem.ReadU16(c.S0 + 10u);
        c.V1 = mem.ReadU16(c.S0 + 8u);
        c.V0 = c.V0 + 2u;
        mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 34u);
        c.V1 = c.V1 - 2u;
        mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S0 + 32u);
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 10u);
        c.V0 = c.V0 - 2u;
        mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 20u);
        c.V1 = c.V1 - 2u;
        mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 34u);
        c.V0 = c.V0 + 2u;
        mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        c.V0 = c.V0 + 2u;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        if (c.V1 == 0u) {
            return StageNamePopupResult.Print;
        }
        return StageNamePopupResult.Destroy;
    }
}
