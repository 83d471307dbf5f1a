/*
 * Spawns runs of objects and drives them each call, working on raw memory through a CPU register
 * context. Two spawners allocate a run of objects placed relative to a source object. The two
 * handlers for those objects set an object up when its +44 is zero, then each call count it up,
 * shift its +4 word by its +12 word, and destroy it at a limit. EntityOlroxDrool binds an object
 * to a chain of 52-byte records, keeps them in step with its position, and spawns one explosion
 * variant on contact. UnkCollisionFunc5 moves a shared structure by its velocity words and probes
 * for a hit, reporting the result in V0. Each method opens a stack frame, saves the registers it
 * must keep, and restores them before returning.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rbo0 {

/// <summary>
/// Allocates A1&amp;255 objects in a row beside the object at A0 and stamps each one. The +2 value
/// starts at source +2 plus A3 and advances by the sign-extended low 16 bits of the third stack
/// argument. The +6 value is source +6 plus the first stack argument. The second stack argument's
/// low byte is a base index, so object i gets base+i at +148 and its +26/+28 from the halfword
/// table at 0x80180000+6024. Example: count 3, base 2, step 16 gives offsets 0, 16, 32 and indices
/// 2, 3, 4.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityExplosionVariantsSpawner_rbo0(CpuContext c, IMemory m) {
    // The direct cast throws InvalidCastException if a different IMemory implementation is passed.
    var mem = (PSMemory)m;
    // Stack arguments the caller stored at its SP+16, +20 and +24 are read at SP+80, +84 and +88
    // once this 64-byte frame is opened.
    c.SP = c.SP - 64u;                               // ADDIU
    c.V1 = mem.ReadU32((uint)(c.SP + 80u));         // LW
    mem.WriteU32((uint)(c.SP + 36u), c.S3);         // SW
    c.S3 = c.A0;                                     // ADDU
    mem.WriteU32((uint)(c.SP + 24u), c.S0);         // SW
    c.S0 = 0u;                                       // ADDU
    mem.WriteU32((uint)(c.SP + 40u), c.S4);         // SW
    c.S4 = c.A1;                                     // ADDU
    mem.WriteU32((uint)(c.SP + 52u), c.S7);         // SW
    mem.WriteU32((uint)(c.SP + 60u), c.RA);         // SW
    mem.WriteU32((uint)(c.SP + 56u), c.FP);         // SW
    mem.WriteU32((uint)(c.SP + 48u), c.S6);         // SW
    mem.WriteU32((uint)(c.SP + 44u), c.S5);         // SW
    mem.WriteU32((uint)(c.SP + 32u), c.S2);         // SW
    mem.WriteU32((uint)(c.SP + 28u), c.S1);         // SW
    c.V0 = mem.ReadU16((uint)(c.S3 + 6u));          // LHU
    // Only the low byte of the second stack argument is read, so the base index lies in 0..255.
    c.S2 = mem.ReadU8((uint)(c.SP + 84u));          // LBU
    c.FP = (uint)(c.V0 + c.V1);                    // ADDU
    c.V0 = mem.ReadU16((uint)(c.S3 + 2u));          // LHU
    c.V1 = mem.ReadU32((uint)(c.SP + 88u));         // LW
    c.A0 = (uint)(c.V0 + c.A3);                    // ADDU
    c.V0 = c.S4;                                     // ADDU
    // The count is masked to a byte, so the BLEZ path is taken only for a zero count, and then
    // nothing is allocated.
    c.V0 = (uint)((int)c.V0 & 255);                 // ANDI
    if ((int)(c.V0) <= 0) {                         // BLEZ
        c.S7 = c.A2;                                 // ADDU
    } else {
        c.S7 = c.A2;                                 // ADDU
        c.S5 = 0x80080000u;                          // LUI
        c.S5 = (uint)((int)c.S5 - 22184);           // ADDIU
        // Shifting left then arithmetic right sign-extends the step's low 16 bits, so 0xFFF0 steps
        // by -16.
        c.V0 = (uint)((c.V1 & 0xFFFFu) << 16);     // SLL
        c.S6 = (uint)((int)c.V0 >> 16);            // SRA
        c.S1 = c.A0;                                 // ADDU
        while (true) {
            // Interrupts are polled once per iteration of the spawn loop.
            Interrupts.Poll(c, m);
            c.A0 = c.S5;                             // ADDU
            c.A1 = (uint)((int)c.S5 + 6016);       // ADDIU
            // RA is loaded with this call site's return address before the call, keeping it as the
            // called routine would see it.
            c.RA = 0x801A1510u;
            AllocEntity_rbo0(c, m);                  // JAL
            c.A0 = c.V0;                             // ADDU
            // A zero result means nothing was allocated; that iteration writes nothing but still
            // counts toward the total and still advances the +2 value, so later objects keep their
            // spacing.
            if (c.A0 == 0) {                        // BEQ
                c.V0 = 20u;                          // ADDIU
            } else {
                c.V0 = 20u;                          // ADDIU
                // Writes the constant 20 at +38 and a fixed address at +40. EntityGreyPuffSpawner
                // writes 21 and another address at the same offsets.
                mem.WriteU16((uint)(c.A0 + 38u), (ushort)c.V0); // SH
                c.V0 = 0x801A0000u;                  // LUI
                c.V0 = (uint)((int)c.V0 + 5800);   // ADDIU
                mem.WriteU32((uint)(c.A0 + 40u), c.V0); // SW
                c.V0 = (uint)(c.S7 & 255);          // ANDI
                mem.WriteU16((uint)(c.A0 + 48u), (ushort)c.V0); // SH
                // The table index base+i is doubled because the table at 0x80180000+6024 holds
                // halfwords. The value read is stored at both +26 and +28.
                c.V0 = (uint)(c.S2 + c.S0);        // ADDU
                mem.WriteU8((uint)(c.A0 + 148u), (byte)c.V0); // SB
                c.V0 = (uint)(c.S2 + c.S0);        // ADDU
                c.V0 = c.V0 << 1;                   // SLL
                mem.WriteU16((uint)(c.A0 + 2u), (ushort)c.S1); // SH
                mem.WriteU16((uint)(c.A0 + 6u), (ushort)c.FP); // SH
                c.At = 0x80180000u;
                c.At = c.At + c.V0;                 // ADDU
                c.V1 = mem.ReadU16((uint)(c.At + 6024u)); // LHU
                c.V0 = 3u;                            // ADDIU
                mem.WriteU8((uint)(c.A0 + 25u), (byte)c.V0); // SB
                mem.WriteU16((uint)(c.A0 + 26u), (ushort)c.V1); // SH
                mem.WriteU16((uint)(c.A0 + 28u), (ushort)c.V1); // SH
                // Each new object gets the source's +36 value plus one.
                c.V0 = mem.ReadU16((uint)(c.S3 + 36u)); // LHU
                c.V0 = c.V0 + 1u;                   // ADDIU
                mem.WriteU16((uint)(c.A0 + 36u), (ushort)c.V0); // SH
            }
            c.S0 = c.S0 + 1u;                       // ADDIU
            c.V0 = (uint)(c.S4 & 255);              // ANDI
            c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u; // SLT
            // The loop ends once the incremented counter reaches the masked count.
            if (c.V0 == 0) break;                   // BNE
            c.S1 = c.S1 + c.S6;                     // ADDU
        }
        c.S1 = c.S1 + c.S6;                         // ADDU
    }
    // Saved registers are reloaded from the frame and the 64 bytes are released.
    c.RA = mem.ReadU32((uint)(c.SP + 60u));         // LW
    c.FP = mem.ReadU32((uint)(c.SP + 56u));         // LW
    c.S7 = mem.ReadU32((uint)(c.SP + 52u));         // LW
    c.S6 = mem.ReadU32((uint)(c.SP + 48u));         // LW
    c.S5 = mem.ReadU32((uint)(c.SP + 44u));         // LW
    c.S4 = mem.ReadU32((uint)(c.SP + 40u));         // LW
    c.S3 = mem.ReadU32((uint)(c.SP + 36u));         // LW
    c.S2 = mem.ReadU32((uint)(c.SP + 32u));         // LW
    c.S1 = mem.ReadU32((uint)(c.SP + 28u));         // LW
    c.S0 = mem.ReadU32((uint)(c.SP + 24u));         // LW
    c.SP = c.SP + 64;                               // ADDIU
}

/// <summary>
/// Follows the pattern of EntityExplosionVariantsSpawner with a 56-byte frame: the count comes from
/// A1's low byte, +2 from source +2 plus A3 stepping by the sign-extended third stack argument, and
/// +6 from source +6 plus the first stack argument. A2 and the second stack argument are not read.
/// Instead of a table lookup, each object's +48 gets its loop index, which EntityGreyPuff later
/// uses to pick per-object table entries.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityGreyPuffSpawner_rbo0(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    c.SP = c.SP - 56u;                               // ADDIU
    // With a 56-byte frame, the caller's stack arguments at +16 and +24 are read at SP+72 and
    // SP+80.
    c.V1 = mem.ReadU32((uint)(c.SP + 72u));         // LW
    mem.WriteU32((uint)(c.SP + 32u), c.S2);         // SW
    c.S2 = c.A0;                                     // ADDU
    mem.WriteU32((uint)(c.SP + 24u), c.S0);         // SW
    mem.WriteU32((uint)(c.SP + 52u), c.RA);         // SW
    mem.WriteU32((uint)(c.SP + 48u), c.S6);         // SW
    mem.WriteU32((uint)(c.SP + 44u), c.S5);         // SW
    mem.WriteU32((uint)(c.SP + 40u), c.S4);         // SW
    mem.WriteU32((uint)(c.SP + 36u), c.S3);         // SW
    mem.WriteU32((uint)(c.SP + 28u), c.S1);         // SW
    c.V0 = mem.ReadU16((uint)(c.S2 + 6u));          // LHU
    c.S3 = c.A1;                                     // ADDU
    c.S6 = (uint)(c.V0 + c.V1);                    // ADDU
    c.V0 = mem.ReadU16((uint)(c.S2 + 2u));          // LHU
    c.V1 = mem.ReadU32((uint)(c.SP + 80u));         // LW
    c.A0 = (uint)(c.V0 + c.A3);                    // ADDU
    c.V0 = c.S3;                                     // ADDU
    c.V0 = (uint)((int)c.V0 & 255);                 // ANDI
    // A masked count of zero skips the loop entirely.
    if ((int)(c.V0) <= 0) {                         // BLEZ
        c.S0 = 0u;                                   // ADDU
    } else {
        c.S0 = 0u;                                   // ADDU
        c.S4 = 0x80080000u;                          // LUI
        c.S4 = (uint)((int)c.S4 - 22184);           // ADDIU
        c.V0 = (uint)((c.V1 & 0xFFFFu) << 16);     // SLL
        c.S5 = (uint)((int)c.V0 >> 16);            // SRA
        c.S1 = c.A0;                                 // ADDU
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = c.S4;                             // ADDU
            c.A1 = (uint)((int)c.S4 + 6016);       // ADDIU
            c.RA = 0x801A1630u;
            AllocEntity_rbo0(c, m);                  // JAL
            c.V1 = c.V0;                             // ADDU
            // A zero allocation skips the writes, but the loop index and the +2 value still
            // advance.
            if (c.V1 == 0) {                        // BEQ
                c.V0 = 21u;                          // ADDIU
            } else {
                c.V0 = 21u;                          // ADDIU
                mem.WriteU16((uint)(c.V1 + 38u), (ushort)c.V0); // SH
                c.V0 = 0x801A0000u;                  // LUI
                c.V0 = (uint)((int)c.V0 + 6040);   // ADDIU
                mem.WriteU32((uint)(c.V1 + 40u), c.V0); // SW
                mem.WriteU16((uint)(c.V1 + 2u), (ushort)c.S1); // SH
                mem.WriteU16((uint)(c.V1 + 6u), (ushort)c.S6); // SH
                // The loop index goes to +48, so a count of 3 gives the objects 0, 1 and 2.
                mem.WriteU16((uint)(c.V1 + 48u), (ushort)c.S0); // SH
                c.V0 = mem.ReadU16((uint)(c.S2 + 36u)); // LHU
                c.V0 = c.V0 + 1u;                   // ADDIU
                mem.WriteU16((uint)(c.V1 + 36u), (ushort)c.V0); // SH
            }
            c.S0 = c.S0 + 1u;                       // ADDIU
            c.V0 = (uint)(c.S3 & 255);              // ANDI
            c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u; // SLT
            if (c.V0 == 0) break;                   // BNE
            c.S1 = c.S1 + c.S5;                     // ADDU
        }
        c.S1 = c.S1 + c.S5;                         // ADDU
    }
    c.RA = mem.ReadU32((uint)(c.SP + 52u));         // LW
    c.S6 = mem.ReadU32((uint)(c.SP + 48u));         // LW
    c.S5 = mem.ReadU32((uint)(c.SP + 44u));         // LW
    c.S4 = mem.ReadU32((uint)(c.SP + 40u));         // LW
    c.S3 = mem.ReadU32((uint)(c.SP + 36u));         // LW
    c.S2 = mem.ReadU32((uint)(c.SP + 32u));         // LW
    c.S1 = mem.ReadU32((uint)(c.SP + 28u));         // LW
    c.S0 = mem.ReadU32((uint)(c.SP + 24u));         // LW
    c.SP = c.SP + 56;                               // ADDIU
}

/// <summary>
/// Per-call handler for objects made by EntityExplosionVariantsSpawner, keyed on +44. When +44 is
/// zero it sets the object up: +12 comes from a word table at 0x80180000+6080 indexed by the byte
/// at +148, +86 from a byte table at +6104 indexed by +48, fixed values go to +52, +22, +84 and
/// +24, and +44 is advanced. Later calls add one to +82, subtract +12 from the +4 word, bump +86
/// every second call, and destroy the object once +82 passes its limit in the halfword table at
/// +6108 indexed by +48.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityExplosionVariants_rbo0(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    c.SP = c.SP - 24u;                               // ADDIU
    c.A2 = c.A0;                                     // ADDU
    mem.WriteU32((uint)(c.SP + 16u), c.RA);          // SW
    c.V0 = mem.ReadU16((uint)(c.A2 + 44u));         // LHU
    if (c.V0 != 0) {                                // BNE
        c.A0 = 0x0C000000u;                          // LUI
        c.V0 = mem.ReadU16((uint)(c.A2 + 82u));     // LHU
        c.A0 = mem.ReadU32((uint)(c.A2 + 12u));     // LW
        c.V0 = c.V0 + 1u;                           // ADDIU
        mem.WriteU16((uint)(c.A2 + 82u), (ushort)c.V0); // SH
        c.V0 = mem.ReadU32((uint)(c.A2 + 4u));      // LW
        c.V1 = mem.ReadU16((uint)(c.A2 + 82u));     // LHU
        // The +12 value is subtracted from the +4 word on every update call.
        c.V0 = (uint)(c.V0 - c.A0);                // SUBU
        // Odd counter values only store the new +4; even values also increment +86, so counters 1,
        // 2, 3, 4 bump +86 at 2 and 4.
        c.V1 = (uint)(c.V1 & 1u);                  // ANDI
        if (c.V1 is not 0) {                        // BNE
            mem.WriteU32((uint)(c.A2 + 4u), c.V0);  // SW
        } else {
            mem.WriteU32((uint)(c.A2 + 4u), c.V0);  // SW
            c.V0 = mem.ReadU16((uint)(c.A2 + 86u)); // LHU
            c.V0 = c.V0 + 1u;                       // ADDIU
            mem.WriteU16((uint)(c.A2 + 86u), (ushort)c.V0); // SH
        }
        c.V0 = mem.ReadU16((uint)(c.A2 + 48u));     // LHU
        // The counter is read sign-extended and the limit zero-extended, and SLT compares them as
        // signed. Example: a limit of 20 keeps the object through counter 20 and destroys it on
        // the call where the counter becomes 21.
        c.V1 = (uint)(int)(short)mem.ReadU16((uint)(c.A2 + 82u)); // LH
        c.V0 = (uint)((c.V0 << 1) & 0xFFFFFFFFu);  // SLL
        c.At = 0x80180000u;
        c.At = c.At + c.V0;                         // ADDU
        c.V0 = mem.ReadU16((uint)(c.At + 6108u));   // LHU
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;  // SLT
        if (c.V0 is not 0) {                        // BEQ
            c.A0 = c.A2;                             // ADDU
            c.RA = 0x801A1788u;
            // After DestroyEntity nothing else touches the object before returning.
            DestroyEntity_rbo0(c, m);                // JAL
        }
    } else {
        c.A0 = 0x0C000000u;                          // LUI
        c.A0 = (uint)(c.A0 | 0x2000);               // ORI
        c.V0 = mem.ReadU8((uint)(c.A2 + 148u));     // LBU
        c.V1 = mem.ReadU16((uint)(c.A2 + 44u));     // LHU
        // +148 is scaled by 4 for the word table at +6080, while +48 indexes the byte table at
        // +6104 without scaling.
        c.V0 = (uint)((c.V0 << 2) & 0xFFFFFFFFu);  // SLL
        c.At = 0x80180000u;
        c.At = c.At + c.V0;                         // ADDU
        c.A1 = mem.ReadU32((uint)(c.At + 6080u));   // LW
        c.V1 = c.V1 + 1u;                           // ADDIU
        mem.WriteU32((uint)(c.A2 + 52u), c.A0);     // SW
        c.A0 = mem.ReadU16((uint)(c.A2 + 48u));     // LHU
        c.V0 = 33173u;                                // ADDIU
        mem.WriteU16((uint)(c.A2 + 22u), (ushort)c.V0); // SH
        c.V0 = 2u;                                    // ADDIU
        mem.WriteU16((uint)(c.A2 + 84u), (ushort)c.V0); // SH
        mem.WriteU32((uint)(c.A2 + 12u), c.A1);     // SW
        c.At = 0x80180000u;
        c.At = c.At + c.A0;                         // ADDU
        c.A0 = mem.ReadU8((uint)(c.At + 6104u));    // LBU
        c.V0 = 16u;                                   // ADDIU
        mem.WriteU8((uint)(c.A2 + 24u), (byte)c.V0); // SB
        // +44 goes from 0 to 1, so the next call takes the update branch.
        mem.WriteU16((uint)(c.A2 + 44u), (ushort)c.V1); // SH
        mem.WriteU16((uint)(c.A2 + 86u), (ushort)c.A0); // SH
    }
    c.RA = mem.ReadU32((uint)(c.SP + 16u));         // LW
    c.SP = c.SP + 24;                               // ADDIU
}

/// <summary>
/// Handler for objects from EntityGreyPuffSpawner, with the same two-phase shape as
/// EntityExplosionVariants. Setup sets +84 to 5 and +86 to 1, and uses the loop index at +48 to
/// pick +26/+28 from the halfword table at 0x80180000+6040 and +12 from the word table at +6056.
/// Updates advance +82, subtract +12 from the +4 word, and bump +86 every second call. The object
/// is destroyed once +82 reaches the fixed value 37, not a table limit.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityGreyPuff_rbo0(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    c.SP = c.SP - 24u;                               // ADDIU
    c.A1 = c.A0;                                     // ADDU
    mem.WriteU32((uint)(c.SP + 16u), c.RA);          // SW
    c.V0 = mem.ReadU16((uint)(c.A1 + 44u));         // LHU
    if (c.V0 != 0) {                                // BNE
        c.V0 = 0x0C000000u;                          // LUI
        c.V0 = mem.ReadU16((uint)(c.A1 + 82u));     // LHU
        c.A0 = mem.ReadU32((uint)(c.A1 + 12u));     // LW
        c.V0 = c.V0 + 1u;                           // ADDIU
        mem.WriteU16((uint)(c.A1 + 82u), (ushort)c.V0); // SH
        c.V0 = mem.ReadU32((uint)(c.A1 + 4u));      // LW
        c.V1 = mem.ReadU16((uint)(c.A1 + 82u));     // LHU
        c.V0 = (uint)(c.V0 - c.A0);                // SUBU
        c.V1 = (uint)(c.V1 & 1u);                  // ANDI
        if (c.V1 is not 0) {                        // BNE
            mem.WriteU32((uint)(c.A1 + 4u), c.V0);  // SW
        } else {
            mem.WriteU32((uint)(c.A1 + 4u), c.V0);  // SW
            c.V0 = mem.ReadU16((uint)(c.A1 + 86u)); // LHU
            c.V0 = c.V0 + 1u;                       // ADDIU
            mem.WriteU16((uint)(c.A1 + 86u), (ushort)c.V0); // SH
        }
        c.V0 = (uint)(int)(short)mem.ReadU16((uint)(c.A1 + 82u)); // LH
        // SLTI against 37 lets counter 36 survive; the call that makes it 37 destroys the object.
        c.V0 = ((int)c.V0 < 37) ? 1u : 0u;          // SLTI
        if (c.V0 == 0) {                            // BNE
            c.A0 = c.A1;                             // ADDU
            c.RA = 0x801A187Cu;
            DestroyEntity_rbo0(c, m);                // JAL
        }
    } else {
        c.V0 = 0x0C000000u;                          // LUI
        c.V0 = (uint)(c.V0 | 0x2000);               // ORI
        mem.WriteU32((uint)(c.A1 + 52u), c.V0);     // SW
        c.V0 = 33173u;                                // ADDIU
        mem.WriteU16((uint)(c.A1 + 22u), (ushort)c.V0); // SH
        c.V0 = 5u;                                    // ADDIU
        mem.WriteU16((uint)(c.A1 + 84u), (ushort)c.V0); // SH
        c.V0 = 1u;                                    // ADDIU
        mem.WriteU16((uint)(c.A1 + 86u), (ushort)c.V0); // SH
        c.V0 = 16u;                                   // ADDIU
        mem.WriteU8((uint)(c.A1 + 24u), (byte)c.V0); // SB
        c.V0 = mem.ReadU16((uint)(c.A1 + 48u));     // LHU
        c.V1 = 3u;                                    // ADDIU
        mem.WriteU8((uint)(c.A1 + 25u), (byte)c.V1); // SB
        c.V1 = mem.ReadU16((uint)(c.A1 + 48u));     // LHU
        // +48 is scaled by 2 for the halfword table and by 4 for the word table, so index 2 reads
        // offsets 6044 and 6064.
        c.V0 = (uint)((c.V0 << 1) & 0xFFFFFFFFu);  // SLL
        c.At = 0x80180000u;
        c.At = c.At + c.V0;                         // ADDU
        c.V0 = mem.ReadU16((uint)(c.At + 6040u));   // LHU
        c.V1 = (uint)((c.V1 << 2) & 0xFFFFFFFFu);  // SLL
        mem.WriteU16((uint)(c.A1 + 26u), (ushort)c.V0); // SH
        mem.WriteU16((uint)(c.A1 + 28u), (ushort)c.V0); // SH
        c.V0 = mem.ReadU16((uint)(c.A1 + 44u));     // LHU
        c.At = 0x80180000u;
        c.At = c.At + c.V1;                         // ADDU
        c.V1 = mem.ReadU32((uint)(c.At + 6056u));   // LW
        c.V0 = c.V0 + 1u;                           // ADDIU
        // +44 goes from 0 to 1, so later calls take the update branch.
        mem.WriteU16((uint)(c.A1 + 44u), (ushort)c.V0); // SH
        mem.WriteU32((uint)(c.A1 + 12u), c.V1);     // SW
    }
    c.RA = mem.ReadU32((uint)(c.SP + 16u));         // LW
    c.SP = c.SP + 24;                               // ADDIU
}

/// <summary>
/// Two-state handler keyed on +44. State 0 calls InitializeEntity and gets an index from the
/// function pointer stored at 0x80040000-14408, called with 2 and 1. Unless that index is -1, it
/// binds the object to a chain of 52-byte records and stamps every record. State 1 tests
/// CheckColliderOffsets: on a hit it raises record +22 and spawns one explosion. Otherwise it adds
/// 1024 to +12 and +12 to +4, and keeps +22 near +10. Once the object's +6 is below record +22, it
/// passes the index to another function pointer and destroys the object.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityOlroxDrool_rbo0(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    c.SP = c.SP - 56u;                               // ADDIU
    mem.WriteU32((uint)(c.SP + 44u), c.S1);         // SW
    c.S1 = c.A0;                                     // ADDU
    mem.WriteU32((uint)(c.SP + 48u), c.RA);         // SW
    mem.WriteU32((uint)(c.SP + 40u), c.S0);         // SW
    c.V1 = mem.ReadU16((uint)(c.S1 + 44u));         // LHU
    if (c.V1 == 0) {                                // BEQ
        c.V0 = 1u;                                    // ADDIU
        c.A0 = 0x80180000u;                          // LUI
        c.A0 = c.A0 + 1088u;                        // ADDIU
        c.RA = 0x801A18D0u;
        InitializeEntity_rbo0(c, m);                 // JAL
        c.A0 = 2u;                                    // ADDIU
        c.V0 = 0x80040000u;                          // LUI
        c.V0 = mem.ReadU32((uint)(c.V0 - 14408u));  // LW
        c.A1 = 1u;                                    // ADDIU
        c.RA = 0x801A18E8u;
        Dispatcher.Call(c, m, c.V0);                 // JALR
        // The result is sign-extended from 16 bits, so a returned 0xFFFF compares equal to -1 and
        // skips the rest of the setup.
        c.V0 = c.V0 << 16;                          // SLL
        c.A0 = (uint)((int)c.V0 >> 16);             // SRA
        c.V0 = 0xFFFFFFFFu;                          // ADDIU
        if (c.A0 == c.V0) {                         // BEQ
            c.V0 = c.A0 << 1;                       // SLL
        } else {
            // The shifts and adds compute index*52 as ((i*3)*4 + i)*4, so index 3 selects
            // base+156.
            c.V0 = c.A0 << 1;                       // SLL
            c.V0 = c.V0 + c.A0;                     // ADDU
            c.V0 = c.V0 << 2;                       // SLL
            c.V0 = c.V0 + c.A0;                     // ADDU
            c.V0 = c.V0 << 2;                       // SLL
            c.V1 = 0x80080000u;                      // LUI
            c.V1 = c.V1 + 28652u;                   // ADDIU
            c.S0 = c.V0 + c.V1;                     // ADDU
            c.V0 = mem.ReadU32((uint)(c.S1 + 52u)); // LW
            c.V1 = 0x00800000u;                      // LUI
            // The index is kept at +100 for the call made before destruction, and the record
            // pointer at +124 for state 1.
            mem.WriteU32((uint)(c.S1 + 100u), c.A0); // SW
            mem.WriteU16((uint)(c.S1 + 60u), (ushort)0); // SH
            mem.WriteU32((uint)(c.S1 + 124u), c.S0); // SW
            // Bit 0x00800000 is ORed into the +52 word, which is stored on both branches.
            c.V0 = c.V0 | c.V1;                     // OR
            if (c.S0 == 0) {                        // BEQ
                mem.WriteU32((uint)(c.S1 + 52u), c.V0); // SW
            } else {
                mem.WriteU32((uint)(c.S1 + 52u), c.V0); // SW
                c.A0 = 64u;                           // ADDIU
                c.A2 = 255u;                          // ADDIU
                c.A1 = 16u;                           // ADDIU
                // Walks a singly linked list whose first word in each record is the next pointer,
                // stopping at zero. Each record gets the object's +2 at +8 and +20 and its +6 at
                // +10 and +22, bytes 64, 64, 255 at +4..+6 and 0, 0, 16 at +16..+18, 55 ORed into
                // +50, and the object's +36 plus one at +38.
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16((uint)(c.S1 + 2u)); // LHU
                    mem.WriteU16((uint)(c.S0 + 20u), (ushort)c.V0); // SH
                    mem.WriteU16((uint)(c.S0 + 8u), (ushort)c.V0); // SH
                    c.V0 = mem.ReadU16((uint)(c.S1 + 6u)); // LHU
                    mem.WriteU8((uint)(c.S0 + 4u), (byte)c.A0); // SB
                    mem.WriteU8((uint)(c.S0 + 16u), (byte)0); // SB
                    mem.WriteU8((uint)(c.S0 + 5u), (byte)c.A0); // SB
                    mem.WriteU8((uint)(c.S0 + 17u), (byte)0); // SB
                    mem.WriteU8((uint)(c.S0 + 6u), (byte)c.A2); // SB
                    mem.WriteU8((uint)(c.S0 + 18u), (byte)c.A1); // SB
                    mem.WriteU16((uint)(c.S0 + 22u), (ushort)c.V0); // SH
                    mem.WriteU16((uint)(c.S0 + 10u), (ushort)c.V0); // SH
                    c.V0 = mem.ReadU16((uint)(c.S0 + 50u)); // LHU
                    c.V1 = mem.ReadU16((uint)(c.S1 + 36u)); // LHU
                    c.V0 = c.V0 | 55u;              // ORI
                    c.V1 = c.V1 + 1u;               // ADDIU
                    mem.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0); // SH
                    mem.WriteU16((uint)(c.S0 + 38u), (ushort)c.V1); // SH
                    c.S0 = mem.ReadU32((uint)c.S0);  // LW
                } while (c.S0 != 0);                // BNE
            }
        }
    } else {
        c.V0 = 1u;                                    // ADDIU
        if (c.V1 == c.V0) {                         // BNE
            // State 1 uses the record pointer stored at +124 during state 0.
            c.S0 = mem.ReadU32((uint)(c.S1 + 124u)); // LW
            c.A0 = 0x80180000u;                      // LUI
            c.A0 = c.A0 + 6116u;                    // ADDIU
            c.A1 = 0u;                                // ADDU
            c.RA = 0x801A19BCu;
            // CheckColliderOffsets gets the data at 0x80180000+6116 and 0; only the low byte of
            // its result is tested.
            CheckColliderOffsets_rbo0(c, m);         // JAL
            c.V0 = c.V0 & 255u;                     // ANDI
            if (c.V0 != 0) {                        // BEQ
                c.V0 = mem.ReadU16((uint)(c.S0 + 22u)); // LHU
                c.V0 = c.V0 + 2u;                   // ADDIU
                mem.WriteU16((uint)(c.S0 + 22u), (ushort)c.V0); // SH
                // +46 works as a once-only latch: the first hit spawns one object and sets +46 to
                // 1, and later hits only raise record +22 by 2.
                c.V0 = mem.ReadU16((uint)(c.S1 + 46u)); // LHU
                if (c.V0 != 0) {                    // BNE
                    c.A0 = c.S1;                     // ADDU
                } else {
                    c.A0 = c.S1;                     // ADDU
                    // Spawner arguments: count 1, A2 value 2, +2 offset 0, and stack slots giving
                    // +6 offset 0, base index 3 and step 0. This places one object with table
                    // index 3 at this object's position.
                    c.A1 = 1u;                        // ADDIU
                    c.V0 = 3u;                        // ADDIU
                    c.A2 = 2u;                        // ADDIU
                    c.A3 = 0u;                        // ADDU
                    mem.WriteU32((uint)(c.SP + 16u), 0u); // SW
                    mem.WriteU32((uint)(c.SP + 20u), c.V0); // SW
                    mem.WriteU32((uint)(c.SP + 24u), 0u); // SW
                    c.RA = 0x801A1A08u;
                    EntityExplosionVariantsSpawner_rbo0(c, m); // JAL
                    c.V0 = 1u;                        // ADDIU
                    mem.WriteU16((uint)(c.S1 + 46u), (ushort)c.V0); // SH
                }
            } else {
                // With no hit, +12 grows by 1024 each call and the new +12 is added to the +4
                // word. From +12 = 0 the steps are 1024, 2048, 3072.
                c.V0 = mem.ReadU32((uint)(c.S1 + 12u)); // LW
                c.V1 = mem.ReadU32((uint)(c.S1 + 4u)); // LW
                c.V0 = c.V0 + 1024u;                // ADDIU
                c.V1 = c.V1 + c.V0;                 // ADDU
                mem.WriteU32((uint)(c.S1 + 12u), c.V0); // SW
                mem.WriteU32((uint)(c.S1 + 4u), c.V1); // SW
                // If record +10 minus +22 is 9 or more, +22 is pulled up to +10 minus 8. Example:
                // +10 = 100 and +22 = 90 give 92, while +22 = 95 stays as it is.
                c.V0 = (uint)(int)(short)mem.ReadU16((uint)(c.S0 + 10u)); // LH
                c.V1 = (uint)(int)(short)mem.ReadU16((uint)(c.S0 + 22u)); // LH
                c.A0 = c.V0;                         // ADDU
                c.V0 = c.V0 - c.V1;                 // SUBU
                c.V0 = ((int)c.V0 < 9) ? 1u : 0u;   // SLTI
                if (c.V0 != 0) {                    // BNE
                    c.V0 = c.A0 - 8u;               // ADDIU
                } else {
                    c.V0 = c.A0 - 8u;               // ADDIU
                    mem.WriteU16((uint)(c.S0 + 22u), (ushort)c.V0); // SH
                }
            }
            c.V0 = mem.ReadU16((uint)(c.S1 + 2u));  // LHU
            // +22 is read before the record's +10 is refreshed; +8, +20 and +10 then follow the
            // object's current +2 and +6.
            c.V1 = (uint)(int)(short)mem.ReadU16((uint)(c.S0 + 22u)); // LH
            mem.WriteU16((uint)(c.S0 + 8u), (ushort)c.V0); // SH
            c.V0 = mem.ReadU16((uint)(c.S1 + 2u));  // LHU
            mem.WriteU16((uint)(c.S0 + 20u), (ushort)c.V0); // SH
            c.V0 = mem.ReadU16((uint)(c.S1 + 6u));  // LHU
            mem.WriteU16((uint)(c.S0 + 10u), (ushort)c.V0); // SH
            c.V0 = c.V0 << 16;                      // SLL
            c.V0 = (uint)((int)c.V0 >> 16);         // SRA
            // When the object's signed +6 is below record +22, the index at +100 goes to the
            // function pointer at 0x80040000-14412 and the object is destroyed.
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u; // SLT
            if (c.V0 != 0) {                        // BEQ
                c.A0 = mem.ReadU32((uint)(c.S1 + 100u)); // LW
                c.V0 = 0x80040000u;                  // LUI
                c.V0 = mem.ReadU32((uint)(c.V0 - 14412u)); // LW
                c.RA = 0x801A1A9Cu;
                Dispatcher.Call(c, m, c.V0);         // JALR
                c.A0 = c.S1;                         // ADDU
                c.RA = 0x801A1AA4u;
                DestroyEntity_rbo0(c, m);            // JAL
            }
        }
    }
    c.RA = mem.ReadU32((uint)(c.SP + 48u));         // LW
    c.S1 = mem.ReadU32((uint)(c.SP + 44u));         // LW
    c.S0 = mem.ReadU32((uint)(c.SP + 40u));         // LW
    c.SP = c.SP + 56;                               // ADDIU
}

/// <summary>
/// Calls FallEntity, then updates the structure whose pointer is stored at 0x80070000-15432: word
/// +0 gains word +8, and word +4 gains word +12. A negative +12 returns 0. Otherwise the halfwords
/// +2 and +6, each plus an offset from A0, go to the function pointer at 0x80040000-14404 with a
/// buffer at SP+16. If bit 0 of that buffer is clear it returns 0. If set, it moves +6 by the
/// buffer halfword at offset 24, replaces +12 with its halved negation, and returns 1 only when
/// that is above -0x10000.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void UnkCollisionFunc5_rbo0(CpuContext c, IMemory m) {
    var mem = (PSMemory)m;
    c.SP = c.SP - 64u;                               // ADDIU
    mem.WriteU32((uint)(c.SP + 56u), c.S0);         // SW
    mem.WriteU32((uint)(c.SP + 60u), c.RA);         // SW
    c.S0 = c.A0;                                     // ADDU
    c.RA = 0x801A1AD0u;
    FallEntity_rbo0(c, m);                           // JAL
    c.A1 = 0x80070000u;                              // LUI
    c.A1 = mem.ReadU32((uint)(c.A1 - 15432u));      // LW
    c.V0 = mem.ReadU32((uint)c.A1);                  // LW
    c.V1 = mem.ReadU32((uint)(c.A1 + 8u));          // LW
    c.V0 = c.V0 + c.V1;                             // ADDU
    mem.WriteU32((uint)c.A1, c.V0);                  // SW
    c.V0 = mem.ReadU32((uint)(c.A1 + 4u));          // LW
    c.V1 = mem.ReadU32((uint)(c.A1 + 12u));         // LW
    c.A0 = mem.ReadU32((uint)(c.A1 + 12u));         // LW
    c.V0 = c.V0 + c.V1;                             // ADDU
    // The sign test uses +12 as read before the add; the +4 sum is stored on both branches.
    if ((int)c.A0 < 0) {                            // BLTZ
        mem.WriteU32((uint)(c.A1 + 4u), c.V0);      // SW
        c.V0 = 0u;                                   // ADDU
    } else {
        mem.WriteU32((uint)(c.A1 + 4u), c.V0);      // SW
        c.A2 = c.SP + 16u;                          // ADDIU
        c.A3 = 0u;                                   // ADDU
        c.A0 = mem.ReadU16((uint)(c.A1 + 2u));      // LHU
        c.A1 = mem.ReadU16((uint)(c.A1 + 6u));      // LHU
        c.V0 = mem.ReadU16((uint)c.S0);              // LHU
        c.V1 = mem.ReadU16((uint)(c.S0 + 2u));      // LHU
        c.A0 = c.A0 + c.V0;                         // ADDU
        c.A1 = c.A1 + c.V1;                         // ADDU
        // Each sum is sign-extended from 16 bits before the call, so 0xFFFE arrives as -2.
        c.A0 = c.A0 << 16;                          // SLL
        c.A1 = c.A1 << 16;                          // SLL
        c.A0 = (uint)((int)c.A0 >> 16);             // SRA
        c.V0 = 0x80040000u;                          // LUI
        c.V0 = mem.ReadU32((uint)(c.V0 - 14404u));  // LW
        c.A1 = (uint)((int)c.A1 >> 16);             // SRA
        c.RA = 0x801A1B48u;
        Dispatcher.Call(c, m, c.V0);                 // JALR
        c.V0 = mem.ReadU32((uint)(c.SP + 16u));     // LW
        c.V0 = c.V0 & 1u;                           // ANDI
        if (c.V0 == 0) {                            // BEQ
            c.V0 = 0u;                               // ADDU
        } else {
            c.V0 = 0u;                               // ADDU
            c.A0 = 0x80070000u;                      // LUI
            c.A0 = mem.ReadU32((uint)(c.A0 - 15432u)); // LW
            // SP+40 is offset 24 within the buffer passed at SP+16.
            c.A1 = mem.ReadU16((uint)(c.SP + 40u)); // LHU
            c.V0 = mem.ReadU16((uint)(c.A0 + 6u));  // LHU
            c.V1 = mem.ReadU32((uint)(c.A0 + 12u)); // LW
            c.V0 = c.V0 + c.A1;                     // ADDU
            // Negates, then halves rounding toward zero: adding the sign bit before the arithmetic
            // shift makes -5 give -2, not -3.
            c.V1 = 0u - c.V1;                       // SUBU
            mem.WriteU16((uint)(c.A0 + 6u), (ushort)c.V0); // SH
            c.V0 = c.V1 >> 31;                      // SRL
            c.V1 = c.V1 + c.V0;                     // ADDU
            c.V1 = (uint)((int)c.V1 >> 1);          // SRA
            c.V0 = 0xFFFF0000u;                      // LUI
            // Returns 1 when -0x10000 < new +12. Example: an old +12 of 0x10000 gives -0x8000 and
            // returns 1, while 0x30000 gives -0x18000 and returns 0.
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u; // SLT
            if (c.V0 == 0) {                        // BNE
                mem.WriteU32((uint)(c.A0 + 12u), c.V1); // SW
                c.V0 = 0u;                           // ADDU
            } else {
                mem.WriteU32((uint)(c.A0 + 12u), c.V1); // SW
                c.V0 = 1u;                            // ADDIU
            }
        }
    }
    c.RA = mem.ReadU32((uint)(c.SP + 60u));         // LW
    c.S0 = mem.ReadU32((uint)(c.SP + 56u));         // LW
    c.SP = c.SP + 64;                               // ADDIU
}

} // partial class SoTN_rbo0
