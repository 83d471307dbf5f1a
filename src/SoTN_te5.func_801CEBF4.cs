/*
 * Runs one step of an entity's state code, with the entity pointer arriving in A0 and kept in S0.
 * It prints the state halfwords at +44 and +46 with FntPrint, plays sounds on a few flag bits,
 * then jumps through a 33-entry address table indexed by +44; some states index further six-entry
 * tables by +46. The state code edits the entity's fields, spawns children through TE5_AllocEntity
 * and the TE5_CreateEntity calls, and advances +44 or +46 itself or calls func_801C2584 or
 * func_801C25A4 with small numbers when a counter or animation finishes. Most states then pass
 * through the L34 tail, which steps a byte oscillator and rewrites +16, +18, +70 and +71, while
 * exits through L32 call the routine at 0x801C16F0 and skip that tail; the code from L37 on,
 * reached only through cases of the +46 tables, works on an entity in S1 and returns through its
 * own epilogue at L49.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_te5 {

/// <summary>
/// Works only through the CpuContext registers and IMemory, so its result is the changed memory,
/// not a return value. S0 to S3 and RA are callee-saved here, and S3 carries the reload value for
/// the +145 countdown from the state code into the L34 tail.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801CEBF4(CpuContext c, IMemory mem) {
    // The cast throws InvalidCastException when mem is not a PSMemory.
    var m = (PSMemory)mem;
    // Reserves 208 bytes: RA and S3 to S0 go to SP+200 down to SP+184 and return at L36, while
    // SP+16, SP+56 to SP+147 and SP+152 to SP+159 hold a call's output word, a SetDrawEnv
    // structure and a saved 8-byte block.
    c.SP = c.SP - 208;
    m.WriteU32(c.SP + 184, c.S0);
    // S0 stays the entity up to L36; the calls below rely on it surviving as a callee-saved
    // register.
    c.S0 = c.A0;
    m.WriteU32(c.SP + 200, c.RA);
    m.WriteU32(c.SP + 196, c.S3);
    m.WriteU32(c.SP + 192, c.S2);
    m.WriteU32(c.SP + 188, c.S1);
    // 0x801C0000 - 0x36A0 is 0x801BC960; the four left/right pairs copy the 8 bytes there to
    // SP+152 as two possibly unaligned words, and L19 is the one place that reads them back.
    c.A1 = 0x801C0000;
    c.A1 = c.A1 - 0x36A0;
    c.V0 = m.ReadWordLeft(c.V0, c.A1 + 3);
    c.V0 = m.ReadWordRight(c.V0, c.A1);
    c.V1 = m.ReadWordLeft(c.V1, c.A1 + 7);
    c.V1 = m.ReadWordRight(c.V1, c.A1 + 4);
    m.WriteWordLeft(c.SP + 155, c.V0);
    m.WriteWordRight(c.SP + 152, c.V0);
    m.WriteWordLeft(c.SP + 159, c.V1);
    m.WriteWordRight(c.SP + 156, c.V1);
    // The first FntPrint uses the format at 0x801BC968 with +44, the second the one at 0x801BC974
    // with +46, so both state values are printed on every call.
    c.A1 = m.ReadU16(c.S0 + 44);
    c.A0 = 0x801C0000;
    c.A0 = c.A0 - 0x3698;
    // Default reload for the +145 countdown in L34; several states overwrite S3 before reaching
    // that tail.
    c.S3 = 8;
    c.RA = 0x801CEC4C;
    SoTN_main.FntPrint(c, m);
    c.A1 = m.ReadU16(c.S0 + 46);
    c.A0 = 0x801C0000;
    c.A0 = c.A0 - 0x368C;
    c.RA = 0x801CEC60;
    SoTN_main.FntPrint(c, m);
    // With bit 0x100 of the word at +52 set and +44 below 16, sound 0x78A plays, +60 is cleared
    // and func_801C2584 gets 0x10, all before the state jump, so the state code sees these writes
    // in the same call.
    c.V0 = m.ReadU32(c.S0 + 52);
    c.V0 = c.V0 & 256;
    if (c.V0 != 0) {
        c.V0 = m.ReadU16(c.S0 + 44);
        c.V0 = (c.V0 < 16) ? 1u : 0u;
        if (c.V0 != 0) {
            c.A0 = 0x78A;
            c.RA = 0x801CEC90;
            TE5_PlaySfxPositional(c, m);
            m.WriteU16(c.S0 + 60, 0);
            c.A0 = 0x10;
            c.RA = 0x801CEC9C;
            func_801C2584(c, m);
        }
    }
    // Either low bit of the byte at +72 plays sound 0x789, whatever the state.
    c.V0 = m.ReadU8(c.S0 + 72);
    c.V0 = c.V0 & 3;
    if (c.V0 != 0) {
        c.A0 = 0x789;
        c.RA = 0x801CECB8;
        TE5_PlaySfxPositional(c, m);
    }
    // A state of 33 or more has no table entry and goes straight to the L34 tail.
    c.V1 = m.ReadU16(c.S0 + 44);
    c.V0 = (c.V1 < 33) ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = c.V1 << 2;
    } else {
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000;
        c.At = c.At + c.V0;
        // Each entry is a 4-byte code address: for +44 = 2 the word at 0x801BC990 + 8 is read, and
        // the switch turns it into a jump to the matching label.
        c.V0 = m.ReadU32(c.At - 0x3670);
        var b = c.V0;
        // Switch-cascade: 11 cases — original is `jr $register`
        // at V0 = lw [At + table - 0x3670]. Keys are recomp
        // addresses of the original MIPS target PCs.
        switch (b) {
        case 0x801CECE4: // L0
            goto L0;
        case 0x801CEDA4: // L1
            goto L1;
        case 0x801CEDDC: // L2
            goto L2;
        case 0x801CF01C: // L10
            goto L10;
        case 0x801CF094: // L12
            goto L12;
        case 0x801CF170: // L13
            goto L13;
        case 0x801CF364: // L16
            goto L16;
        case 0x801CF87C: // L28
            goto L28;
        case 0x801CF8C4: // L29
            goto L29;
        case 0x801CF95C: // L33
            goto L33;
        case 0x801CFA00: // L34
            goto L34;
        }
        // An address with no case goes to Dispatcher.Call and the method returns at once,
        // bypassing both L34 and L36.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
// Initial state: TE5_InitializeEntity runs with 0x80180878, then +36 becomes 110 and the L34
// counter bytes are seeded (+145 = 2, +146 = 1, +144 = 1, +138 = 1, +147 = 3); +36 and +48 are
// read before those writes so their earlier values survive.
L0: ;
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x878;
        c.RA = 0x801CECF4;
        TE5_InitializeEntity(c, m);
        c.A0 = m.ReadU16(c.S0 + 36);
        c.V1 = m.ReadU16(c.S0 + 48);
        c.V0 = 110;
        m.WriteU16(c.S0 + 36, (ushort)c.V0);
        c.V0 = 3;
        m.WriteU8(c.S0 + 147, (byte)c.V0);
        c.V0 = 1;
        m.WriteU8(c.S0 + 138, (byte)c.V0);
        m.WriteU8(c.S0 + 146, (byte)c.V0);
        m.WriteU8(c.S0 + 144, (byte)c.V0);
        c.V0 = 2;
        m.WriteU16(c.S0 + 60, 0);
        m.WriteU8(c.S0 + 145, (byte)c.V0);
        // Bit 0x80 of +48 (the bit L3 sets on its child) picks an alternate setup of +22, +24,
        // +25, +108 and +136 plus func_801C2584(0x15); either way the pre-110 +36 is parked in
        // +150, where L10 takes it back.
        c.V1 = c.V1 & 128;
        if (c.V1 == 0) {
            m.WriteU16(c.S0 + 150, (ushort)c.A0);
        } else {
            m.WriteU16(c.S0 + 150, (ushort)c.A0);
            c.A0 = 0x15;
            c.V0 = 0x815F;
            m.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 0x30;
            m.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 8;
            m.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 0x60;
            m.WriteU8(c.S0 + 108, (byte)c.V0);
            c.V0 = 0x60;
            m.WriteU16(c.S0 + 136, (ushort)c.V0);
            c.RA = 0x801CED64;
            func_801C2584(c, m);
        }
        // Bit 0x100 of +48 (the bit L19 sets on its child) copies the low byte of +48 into +86,
        // sets +22, +108 and +136 and joins L11, which stores +36 minus one (109 after the 110
        // above, unless the 0x15 call changed it) and calls func_801C2584(0x14); without the bit
        // that call is skipped.
        c.V0 = m.ReadU16(c.S0 + 48);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0) {
            c.A0 = 0x14;
            goto L34;
        }
        c.A0 = 0x14;
        c.A1 = m.ReadU8(c.S0 + 48);
        c.V1 = m.ReadU16(c.S0 + 36);
        c.V0 = 0x815E;
        m.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.V0 = 0xC0;
        m.WriteU8(c.S0 + 108, (byte)c.V0);
        c.V0 = 0x20;
        m.WriteU16(c.S0 + 136, (ushort)c.V0);
        c.V1 = c.V1 - 1;
        m.WriteU16(c.S0 + 86, (ushort)c.A1);
        goto L11;
// Stores the inverted low bit of TE5_GetSideToPlayer in +20, then advances +44 by one only when
// the signed result of the routine at 0x801C19F0 is below 64; otherwise this state repeats next
// call.
L1: ;
        c.RA = 0x801CEDAC;
        TE5_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        m.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.RA = 0x801CEDBC;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0);
        c.V0 = ((int)c.V0 < 64) ? 1u : 0u;
        if (c.V0 == 0) {
            goto L34;
        }
        c.V0 = m.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        m.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L34;
// Sub-state dispatch on +46 with S3 = 2 as the countdown reload; +46 of 6 or more reaches only the
// tail.
L2: ;
        c.V1 = m.ReadU16(c.S0 + 46);
        c.V0 = (c.V1 < 6) ? 1u : 0u;
        if (c.V0 == 0) {
            c.S3 = 2;
            goto L34;
        }
        c.S3 = 2;
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000;
        c.At = c.At + c.V0;
        // Six-entry table at 0x801BCA18: for +46 = 1 the word at 0x801BCA1C picks the label.
        c.V0 = m.ReadU32(c.At - 0x35E8);
        b = c.V0;
        // Switch-cascade: 21 cases — original is `jr $register`
        // at V0 = lw [At + table - 0x35E8]. Keys are recomp
        // addresses of the original MIPS target PCs.
        switch (b) {
        case 0x801CEE0C: // L3
            goto L3;
        case 0x801CEE8C: // L5
            goto L5;
        case 0x801CEF10: // L6
            goto L6;
        case 0x801CEF58: // L7
            goto L7;
        case 0x801CEF9C: // L8
            goto L8;
        case 0x801CEFD8: // L9
            goto L9;
        case 0x801CF394: // L17
            goto L17;
        case 0x801CF3B8: // L18
            goto L18;
        case 0x801CF3E4: // L19
            goto L19;
        case 0x801CF67C: // L20
            goto L20;
        case 0x801CF7B4: // L23
            goto L23;
        case 0x801CF864: // L27
            goto L27;
        case 0x801D025C: // L37
            goto L37;
        case 0x801D028C: // L38
            goto L38;
        case 0x801D02B0: // L39
            goto L39;
        case 0x801D03F0: // L40
            goto L40;
        case 0x801D04E0: // L41
            goto L41;
        case 0x801D0530: // L43
            goto L43;
        case 0x801D05BC: // L44
            goto L44;
        case 0x801D0840: // L46
            goto L46;
        case 0x801D08B4: // L47
            goto L47;
        }
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
// Sets +25 = 8 and +108 = 0x30; +8 ends up 0 whichever way +20 points.
L3: ;
        c.V1 = m.ReadU16(c.S0 + 20);
        c.V0 = 8;
        m.WriteU8(c.S0 + 25, (byte)c.V0);
        c.V0 = 0x30;
        m.WriteU8(c.S0 + 108, (byte)c.V0);
        if (c.V1 == 0) {
            m.WriteU32(c.S0 + 8, 0);
        } else {
            m.WriteU32(c.S0 + 8, 0);
            m.WriteU32(c.S0 + 8, 0);
        }
        // 0xFFF70000 | 0x8000 is 0xFFF78000, -0x88000 as a signed word; with +140 = 0 these are
        // the starting values L6 integrates.
        c.V0 = 0xFFF70000;
        c.V0 = c.V0 | 32768;
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x2CF8;
        c.A1 = c.A0 + 6016;
        m.WriteU32(c.S0 + 12, c.V0);
        m.WriteU32(c.S0 + 140, 0);
        c.RA = 0x801CEE4C;
        // TE5_AllocEntity gets 0x8007D308 and 0x8007D308 + 6016 = 0x8007EA88, the pair most spawns
        // here use; a zero result means no child, and +156 is then cleared.
        TE5_AllocEntity(c, m);
        c.S2 = c.V0;
        if (c.S2 == 0) {
            c.A0 = 0x26;
        } else {
            c.A0 = 0x26;
            c.A1 = c.S0;
            c.A2 = c.S2;
            c.RA = 0x801CEE64;
            TE5_CreateEntityFromEntity(c, m);
            c.V0 = m.ReadU16(c.S2 + 48);
            // Parent and child point at each other through their +156 words, and the child's +48
            // gains bit 0x80, the bit L0 tests; L29 follows +156 to copy from the linked entity.
            m.WriteU32(c.S2 + 156, c.S0);
            c.V0 = c.V0 | 128;
            m.WriteU16(c.S2 + 48, (ushort)c.V0);
            m.WriteU32(c.S0 + 156, c.S2);
            goto L4;
        }
        m.WriteU32(c.S0 + 156, 0);
// Advances the sub-state by storing +46 + 1 through L26.
L4: ;
        c.V0 = m.ReadU16(c.S0 + 46);
        c.V0 = c.V0 + 1;
        goto L26;
// Calls the function pointer stored at 0x8003C6B8 with A0 = signed +2, A1 = +6 - 32 sign-extended
// to 16 bits, A2 = SP+16 as an output word and A3 = 0.
L5: ;
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A1 = m.ReadU16(c.S0 + 6);
        c.A0 = (uint)(short)m.ReadU16(c.S0 + 2);
        c.V0 = 0x80040000;
        c.V0 = m.ReadU32(c.V0 - 0x3948);
        c.A1 = c.A1 - 32;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801CEEB4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // Only with bit 0 of that output word clear is a type 0x27 child made (its +6 lowered by
        // 24) and +46 advanced; either way control falls into L6, so this sub-state also takes one
        // L6 step.
        c.V0 = m.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x2CF8;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801CEED8;
            TE5_AllocEntity(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0) {
                c.A0 = 0x27;
            } else {
                c.A0 = 0x27;
                c.A1 = c.S0;
                c.A2 = c.S2;
                c.RA = 0x801CEEF0;
                TE5_CreateEntityFromEntity(c, m);
                c.V0 = m.ReadU16(c.S2 + 6);
                c.V0 = c.V0 - 24;
                m.WriteU16(c.S2 + 6, (ushort)c.V0);
            }
            c.V0 = m.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1;
            m.WriteU16(c.S0 + 46, (ushort)c.V0);
        }
// After func_801C1AA4, +12 gains +140 and +140 then grows by 4096, so +12 follows a quadratic
// curve: from L3's -0x88000 and 0, with nothing else changing them, the sum is 0 after 17 steps
// and first positive on the 18th.
L6: ;
        c.RA = 0x801CEF18;
        func_801C1AA4(c, m);
        c.V0 = m.ReadU32(c.S0 + 12);
        c.V1 = m.ReadU32(c.S0 + 140);
        c.V0 = c.V0 + c.V1;
        m.WriteU32(c.S0 + 12, c.V0);
        c.V0 = m.ReadU32(c.S0 + 140);
        c.V1 = m.ReadU32(c.S0 + 12);
        c.V0 = c.V0 + 4096;
        // While +12 is zero or negative as a signed word the state repeats; once positive, +60 = 3
        // and +86 = 0x13 are stored and +46 advances through L25.
        if ((int)c.V1 <= 0) {
            m.WriteU32(c.S0 + 140, c.V0);
            goto L34;
        }
        m.WriteU32(c.S0 + 140, c.V0);
        c.V0 = 3;
        m.WriteU16(c.S0 + 60, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S0 + 46);
        c.V1 = 0x13;
        m.WriteU16(c.S0 + 86, (ushort)c.V1);
        goto L25;
// Bit 0 of TE5_UnkCollisionFunc3's result (with 0x801819D0) ends this state with +136 = 0x20 and
// func_801C25A4(4); otherwise +12 drops by 12288 (0x3000) per call.
L7: ;
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x19D0;
        c.RA = 0x801CEF68;
        TE5_UnkCollisionFunc3(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            c.V0 = 0x20;
        } else {
            c.V0 = 0x20;
            m.WriteU16(c.S0 + 136, (ushort)c.V0);
            c.A0 = 4;
            c.RA = 0x801CEF80;
            func_801C25A4(c, m);
            goto L34;
        }
        c.V0 = m.ReadU32(c.S0 + 12);
        c.V0 = c.V0 - 12288;
        m.WriteU32(c.S0 + 12, c.V0);
        goto L34;
// Counts +136 down after animating with 0x80181920; the shift by 16 tests only the stored
// halfword, so from L7's 0x20 func_801C25A4(5) runs on the 32nd call.
L8: ;
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1920;
        c.A1 = c.S0;
        c.RA = 0x801CEFAC;
        TE5_AnimateEntity(c, m);
        c.V0 = m.ReadU16(c.S0 + 136);
        c.V0 = c.V0 - 1;
        m.WriteU16(c.S0 + 136, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            goto L34;
        }
        c.A0 = 5;
        c.RA = 0x801CEFD0;
        func_801C25A4(c, m);
        goto L34;
// +108 rises by one per call and the state ends once the byte passes 128: from L3's 0x30 that
// takes 81 calls, then func_801C2584(3) runs and +25 is cleared.
L9: ;
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x18F0;
        c.A1 = c.S0;
        c.RA = 0x801CEFE8;
        TE5_AnimateEntity(c, m);
        c.V0 = m.ReadU8(c.S0 + 108);
        c.V0 = c.V0 + 1;
        m.WriteU8(c.S0 + 108, (byte)c.V0);
        c.V0 = m.ReadU8(c.S0 + 108);
        c.V0 = (c.V0 < 129) ? 1u : 0u;
        if (c.V0 != 0) {
            goto L34;
        }
        c.A0 = 3;
        c.RA = 0x801CF014;
        func_801C2584(c, m);
        m.WriteU8(c.S0 + 25, 0);
        goto L34;
// S3 = 8, +147 = 3 and +138 = 1 set the L34 bounds on every call; when +46 is 0 it also loads +136
// = 0x80 and moves +46 to 1, so that setup runs once.
L10: ;
        c.S3 = 8;
        c.V1 = m.ReadU16(c.S0 + 46);
        c.V0 = 3;
        m.WriteU8(c.S0 + 147, (byte)c.V0);
        c.V0 = 1;
        if (c.V1 != 0) {
            m.WriteU8(c.S0 + 138, (byte)c.V0);
        } else {
            m.WriteU8(c.S0 + 138, (byte)c.V0);
            c.V0 = m.ReadU16(c.S0 + 46);
            c.V1 = 0x80;
            m.WriteU16(c.S0 + 136, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            m.WriteU16(c.S0 + 46, (ushort)c.V0);
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1904;
        c.A1 = c.S0;
        c.RA = 0x801CF05C;
        TE5_AnimateEntity(c, m);
        // At zero +136 is reloaded with 0x80 and L11 restores +36 from +150, where L0 parked it,
        // before func_801C2584(4).
        c.V0 = m.ReadU16(c.S0 + 136);
        c.V0 = c.V0 - 1;
        m.WriteU16(c.S0 + 136, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            c.A0 = 4;
            goto L34;
        }
        c.A0 = 4;
        c.V1 = m.ReadU16(c.S0 + 150);
        c.V0 = 0x80;
        m.WriteU16(c.S0 + 136, (ushort)c.V0);
// Shared by L0 and L10: stores V1 into +36 and calls func_801C2584 with the A0 each caller
// prepared.
L11: ;
        m.WriteU16(c.S0 + 36, (ushort)c.V1);
        c.RA = 0x801CF08C;
        func_801C2584(c, m);
        goto L34;
// S3 = 16. When +46 is 0, +20 takes the inverted TE5_GetSideToPlayer bit, +8 becomes -0x4000 (or
// +0x4000 when +20 is nonzero) and +46 moves to 1.
L12: ;
        c.V0 = m.ReadU16(c.S0 + 46);
        if (c.V0 != 0) {
            c.S3 = 16;
        } else {
            c.S3 = 16;
            c.RA = 0x801CF0AC;
            TE5_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            m.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V1 = m.ReadU16(c.S0 + 20);
            c.V0 = 0xFFFFC000;
            if (c.V1 == 0) {
                m.WriteU32(c.S0 + 8, c.V0);
            } else {
                m.WriteU32(c.S0 + 8, c.V0);
                c.V0 = 0x4000;
                m.WriteU32(c.S0 + 8, c.V0);
            }
            c.V0 = m.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1;
            m.WriteU16(c.S0 + 46, (ushort)c.V0);
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1910;
        c.A1 = c.S0;
        c.RA = 0x801CF0F0;
        TE5_AnimateEntity(c, m);
        // A zero return from animating with 0x80181910 plays sound 0x644 and resets +46, so the
        // next call redoes the direction setup.
        if (c.V0 == 0) {
            c.A0 = 0x644;
            c.RA = 0x801CF100;
            TE5_PlaySfxPositional(c, m);
            m.WriteU16(c.S0 + 46, 0);
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x19E0;
        c.RA = 0x801CF114;
        TE5_UnkCollisionFunc2(c, m);
        // Either bit of 0x60 in TE5_UnkCollisionFunc2's result (with 0x801819E0) negates +8.
        c.V0 = c.V0 & 96;
        if (c.V0 != 0) {
            c.V0 = m.ReadU32(c.S0 + 8);
            c.V0 = 0 - c.V0;
            m.WriteU32(c.S0 + 8, c.V0);
        }
        // While +136 is nonzero it only counts down; at zero the routine at 0x801C19F0 is checked
        // every call, and a signed result below 128 ends the state with func_801C2584(5).
        c.V0 = (uint)(short)m.ReadU16(c.S0 + 136);
        if (c.V0 == 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = c.V1 - 1;
            m.WriteU16(c.S0 + 136, (ushort)c.V0);
            goto L34;
        }
        c.RA = 0x801CF154;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0);
        c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
        if (c.V0 == 0) {
            goto L34;
        }
        c.A0 = 5;
        c.RA = 0x801CF168;
        func_801C2584(c, m);
        goto L34;
// Sets S3 = 8, +138 = 3 and +147 = 6 each call, then branches on +46: 0 stores the inverted
// TE5_GetSideToPlayer bit in +20 and writes +136 = 0x80 and +46 = 1 through L24, 1 runs the code
// below, 2 goes to L14, 3 to L15, and values above 3 reach only the tail.
L13: ;
        c.S3 = 8;
        c.A2 = 6;
        c.V1 = m.ReadU16(c.S0 + 46);
        c.V0 = 3;
        m.WriteU8(c.S0 + 138, (byte)c.V0);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            m.WriteU8(c.S0 + 147, (byte)c.A2);
        } else {
            m.WriteU8(c.S0 + 147, (byte)c.A2);
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L34;
                }
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto L14;
                }
                c.V0 = 3;
                if (c.V1 == c.V0) {
                    c.A1 = c.S0;
                    goto L15;
                }
                c.A1 = c.S0;
                goto L34;
            }
            c.RA = 0x801CF1D0;
            TE5_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            m.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S0 + 46);
            c.V1 = 0x80;
            goto L24;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1920;
        c.A1 = c.S0;
        c.RA = 0x801CF1F8;
        TE5_AnimateEntity(c, m);
        // S3 becomes bits 4 to 15 of +136, raised to 2 when its low byte is below 2, and +136 is
        // decremented only when it is an exact multiple of twice that byte. Example: +136 = 0x80
        // gives S3 = 8, divisor 16, remainder 0, so +136 drops to 0x7F; at 0x7F S3 = 7, divisor
        // 14, remainder 1, and +136 stays.
        c.A0 = m.ReadU16(c.S0 + 136);
        c.V0 = c.A0 << 16;
        c.S3 = c.V0 >> 20;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.S3 & 255;
        c.V0 = (c.V0 < 2) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.S3 & 255;
        } else {
            c.V0 = c.S3 & 255;
            c.S3 = 2;
            c.V0 = c.S3 & 255;
        }
        c.V0 = c.V0 << 1;
        // The divisor is at least 4 here, so neither Bios.Break path is taken and HI holds the
        // remainder of the signed division.
        if (c.V0 != 0) {
            if (c.V1 == 0x80000000 && c.V0 == 0xFFFFFFFF) {
                c.LO = 0x80000000;
                c.HI = 0;
            } else {
                c.LO = (uint)((int)c.V1 / (int)c.V0);
                c.HI = (uint)((int)c.V1 % (int)c.V0);
            }
        }
        if (c.V0 == 0) {
            Bios.Break(c, m);
        }
        c.At = 0xFFFFFFFF;
        if (c.V0 != c.At) {
            c.At = 0x80000000;
        } else {
            c.At = 0x80000000;
            if (c.V1 == c.At) {
                Bios.Break(c, m);
            }
        }
        c.V1 = c.HI;
        if (c.V1 != 0) {
            c.V0 = c.A0 - 1;
            goto L34;
        }
        c.V0 = c.A0 - 1;
        m.WriteU16(c.S0 + 136, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        // When the decremented +136 reaches zero it is reset to 0x20 and func_801C25A4 gets 2.
        if (c.V0 != 0) {
            c.V0 = 0x20;
            goto L34;
        }
        c.V0 = 0x20;
        m.WriteU16(c.S0 + 136, (ushort)c.V0);
        c.A0 = 2;
        c.RA = 0x801CF27C;
        func_801C25A4(c, m);
        goto L34;
// S3 = 1. Counts +136 down after animating with 0x80181928; at zero a type 0x28 child is allocated
// from 0x8007A408 to 0x8007A408 + 6016, shifted 16 in +2 (plus when +20 is nonzero, minus
// otherwise), lowered 24 in +6, and given the parent's +20.
L14: ;
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1928;
        c.A1 = c.S0;
        c.RA = 0x801CF294;
        TE5_AnimateEntity(c, m);
        c.V0 = m.ReadU16(c.S0 + 136);
        c.V0 = c.V0 - 1;
        m.WriteU16(c.S0 + 136, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            c.S3 = 1;
            goto L34;
        }
        c.S3 = 1;
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x5BF8;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801CF2C0;
        TE5_AllocEntity(c, m);
        c.S2 = c.V0;
        if (c.S2 == 0) {
            c.A0 = 0x28;
        } else {
            c.A0 = 0x28;
            c.A1 = c.S0;
            c.A2 = c.S2;
            c.RA = 0x801CF2D8;
            TE5_CreateEntityFromEntity(c, m);
            c.V0 = m.ReadU16(c.S0 + 20);
            if (c.V0 != 0) {
                c.V0 = m.ReadU16(c.S2 + 2);
                c.V0 = c.V0 + 16;
            } else {
                c.V0 = m.ReadU16(c.S2 + 2);
                c.V0 = c.V0 - 16;
            }
            m.WriteU16(c.S2 + 2, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S2 + 6);
            c.V0 = c.V0 - 24;
            m.WriteU16(c.S2 + 6, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S0 + 20);
            m.WriteU16(c.S2 + 20, (ushort)c.V0);
        }
        // func_801C25A4(3) runs whether or not the child was allocated.
        c.A0 = 3;
        c.RA = 0x801CF328;
        func_801C25A4(c, m);
        goto L34;
// Entered from L13 with A1 = S0 and A2 = 6: stores +138 = 6 and +22 = 0x215, and a zero return
// from animating with 0x80181930 calls func_801C2584(3).
L15: ;
        c.S3 = 1;
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1930;
        c.V0 = 0x215;
        m.WriteU8(c.S0 + 138, (byte)c.A2);
        m.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.RA = 0x801CF34C;
        TE5_AnimateEntity(c, m);
        if (c.V0 != 0) {
            goto L34;
        }
        c.A0 = 3;
        c.RA = 0x801CF35C;
        func_801C2584(c, m);
        goto L34;
// Second sub-state dispatch through the six-entry table at 0x801BCA30; +145 = 2 is stored before
// the lookup, and +46 of 6 or more goes straight to L34.
L16: ;
        c.V1 = m.ReadU16(c.S0 + 46);
        c.V0 = 2;
        m.WriteU8(c.S0 + 145, (byte)c.V0);
        c.V0 = (c.V1 < 6) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L34;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000;
        c.At = c.At + c.V0;
        c.V0 = m.ReadU32(c.At - 0x35D0);
        b = c.V0;
        // Switch-cascade: 15 cases — original is `jr $register`
        // at V0 = lw [At + table - 0x35D0]. Keys are recomp
        // addresses of the original MIPS target PCs.
        switch (b) {
        case 0x801CF394: // L17
            goto L17;
        case 0x801CF3B8: // L18
            goto L18;
        case 0x801CF3E4: // L19
            goto L19;
        case 0x801CF67C: // L20
            goto L20;
        case 0x801CF7B4: // L23
            goto L23;
        case 0x801CF864: // L27
            goto L27;
        case 0x801D025C: // L37
            goto L37;
        case 0x801D028C: // L38
            goto L38;
        case 0x801D02B0: // L39
            goto L39;
        case 0x801D03F0: // L40
            goto L40;
        case 0x801D04E0: // L41
            goto L41;
        case 0x801D0530: // L43
            goto L43;
        case 0x801D05BC: // L44
            goto L44;
        case 0x801D0840: // L46
            goto L46;
        case 0x801D08B4: // L47
            goto L47;
        }
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
L17: ;
        c.V1 = m.ReadU16(c.S0 + 46);
        c.V0 = 0x80;
        m.WriteU8(c.S0 + 108, (byte)c.V0);
        c.V0 = m.ReadU8(c.S0 + 25);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 | 8;
        m.WriteU8(c.S0 + 25, (byte)c.V0);
        m.WriteU16(c.S0 + 46, (ushort)c.V1);
        goto L34;
// Adding 254 to the byte subtracts 2 modulo 256, so from L17's 0x80 it reaches zero after 64 calls
// and +46 advances.
L18: ;
        c.V0 = m.ReadU8(c.S0 + 108);
        c.V0 = c.V0 + 254;
        m.WriteU8(c.S0 + 108, (byte)c.V0);
        c.V0 = m.ReadU8(c.S0 + 108);
        if (c.V0 != 0) {
            goto L34;
        }
        c.V0 = m.ReadU16(c.S0 + 46);
        c.V0 = c.V0 + 1;
        goto L26;
// Calls the function stored at 0x8003C6B4 with A0 = 4 and A1 = 3; a sign-extended result of -1
// ends the entity through L32.
L19: ;
        c.A0 = 4;
        c.V0 = 0x80040000;
        c.V0 = m.ReadU32(c.V0 - 0x394C);
        c.A1 = 3;
        c.RA = 0x801CF3FC;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto L32;
        }
        // The shifts and adds form ((i * 2 + i) * 4 + i) * 4 = 52i, so index 3 selects 0x80086A9C
        // + 156; the index goes to +100 and bit 0x800000 of +52 is set.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6A9C;
        c.S1 = c.V0 + c.V1;
        c.V0 = m.ReadU32(c.S0 + 52);
        c.V1 = 0x800000;
        m.WriteU32(c.S0 + 100, c.A0);
        c.V0 = c.V0 | c.V1;
        m.WriteU32(c.S0 + 52, c.V0);
        c.V0 = 0x80040000;
        c.V0 = m.ReadU32(c.V0 - 0x3908);
        c.A0 = c.S1;
        c.RA = 0x801CF454;
        // The function stored at 0x8003C6F8 takes that record; its result T0 becomes SetDrawEnv's
        // first argument, and zero sends the entity to L32.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.T0 = c.V0;
        if (c.T0 == 0) {
            c.A3 = c.SP + 56;
            goto L32;
        }
        // Copies 92 bytes to SP+56 from the pointer at 0x8006C234 plus 4: five 16-byte chunks
        // while A2 walks from +4 to +84, then 12 bytes after the loop.
        c.A3 = c.SP + 56;
        c.V0 = 7;
        m.WriteU8(c.S1 + 7, (byte)c.V0);
        c.V1 = 0x80070000;
        c.V1 = m.ReadU32(c.V1 - 0x3DCC);
        c.V0 = 0xD3;
        m.WriteU16(c.S1 + 38, (ushort)c.V0);
        m.WriteU16(c.S1 + 50, 0);
        c.A2 = c.V1 + 4;
        c.T1 = c.V1 + 84;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = m.ReadU32(c.A2);
            c.V1 = m.ReadU32(c.A2 + 4);
            c.A0 = m.ReadU32(c.A2 + 8);
            c.A1 = m.ReadU32(c.A2 + 12);
            m.WriteU32(c.A3, c.V0);
            m.WriteU32(c.A3 + 4, c.V1);
            m.WriteU32(c.A3 + 8, c.A0);
            m.WriteU32(c.A3 + 12, c.A1);
            c.A2 = c.A2 + 16;
            if (c.A2 == c.T1) {
                break;
            }
            c.A3 = c.A3 + 16;
        }
        c.A3 = c.A3 + 16;
        c.V0 = m.ReadU32(c.A2);
        c.V1 = m.ReadU32(c.A2 + 4);
        c.A0 = m.ReadU32(c.A2 + 8);
        m.WriteU32(c.A3, c.V0);
        m.WriteU32(c.A3 + 4, c.V1);
        m.WriteU32(c.A3 + 8, c.A0);
        c.V0 = 1;
        // Edits the copy before SetDrawEnv: byte SP+80 becomes 1, the first 8 bytes take the block
        // the prologue staged at SP+152, and halfwords SP+64 and SP+66 become 0 and 0x100.
        m.WriteU8(c.SP + 80, (byte)c.V0);
        c.V0 = m.ReadWordLeft(c.V0, c.SP + 155);
        c.V0 = m.ReadWordRight(c.V0, c.SP + 152);
        c.V1 = m.ReadWordLeft(c.V1, c.SP + 159);
        c.V1 = m.ReadWordRight(c.V1, c.SP + 156);
        m.WriteWordLeft(c.SP + 59, c.V0);
        m.WriteWordRight(c.SP + 56, c.V0);
        m.WriteWordLeft(c.SP + 63, c.V1);
        m.WriteWordRight(c.SP + 60, c.V1);
        c.A0 = c.T0;
        c.A1 = c.SP + 56;
        c.V0 = 0x100;
        m.WriteU16(c.SP + 64, 0);
        m.WriteU16(c.SP + 66, (ushort)c.V0);
        c.RA = 0x801CF508;
        SoTN_main.SetDrawEnv(c, m);
        // Follows the word at S1 as a link to the next record and calls the 0x8003C6F8 function
        // again; zero again means L32.
        c.S1 = m.ReadU32(c.S1);
        c.V0 = 0x80040000;
        c.V0 = m.ReadU32(c.V0 - 0x3908);
        c.A0 = c.S1;
        c.RA = 0x801CF520;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        if (c.V0 == 0) {
            c.V0 = 7;
            goto L32;
        }
        c.V0 = 7;
        m.WriteU8(c.S1 + 7, (byte)c.V0);
        c.V0 = 0xD6;
        m.WriteU16(c.S1 + 38, (ushort)c.V0);
        c.V0 = 0x800;
        m.WriteU16(c.S1 + 50, (ushort)c.V0);
        // The record after that is kept in +124 for L23 and L45; its four x/y pairs at +8, +20,
        // +32 and +44 span +2 - 40 to +2 + 39 and +6 - 85 to +6 + 42, with bytes +37 and +49 at
        // 0xFF and +13 at 0x80.
        c.S1 = m.ReadU32(c.S1);
        c.V0 = 4;
        m.WriteU32(c.S0 + 124, c.S1);
        m.WriteU8(c.S1 + 7, (byte)c.V0);
        c.V0 = 0x110;
        m.WriteU16(c.S1 + 26, (ushort)c.V0);
        c.V0 = 0x4F;
        m.WriteU8(c.S1 + 48, (byte)c.V0);
        m.WriteU8(c.S1 + 24, (byte)c.V0);
        c.V0 = 0x80;
        m.WriteU8(c.S1 + 25, (byte)c.V0);
        m.WriteU8(c.S1 + 13, (byte)c.V0);
        c.V0 = 0xFF;
        m.WriteU8(c.S1 + 36, 0);
        m.WriteU8(c.S1 + 12, 0);
        m.WriteU8(c.S1 + 49, (byte)c.V0);
        m.WriteU8(c.S1 + 37, (byte)c.V0);
        c.V0 = m.ReadU16(c.S0 + 2);
        c.V1 = c.V0 - 40;
        c.V0 = c.V0 + 39;
        m.WriteU16(c.S1 + 32, (ushort)c.V1);
        m.WriteU16(c.S1 + 8, (ushort)c.V1);
        m.WriteU16(c.S1 + 44, (ushort)c.V0);
        m.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S0 + 6);
        c.V1 = c.V0 + 42;
        c.V0 = c.V0 - 85;
        m.WriteU16(c.S1 + 46, (ushort)c.V1);
        m.WriteU16(c.S1 + 34, (ushort)c.V1);
        m.WriteU16(c.S1 + 22, (ushort)c.V0);
        m.WriteU16(c.S1 + 10, (ushort)c.V0);
        c.V1 = m.ReadU16(c.S0 + 36);
        c.V0 = 0x53;
        m.WriteU16(c.S1 + 50, (ushort)c.V0);
        m.WriteU16(c.S1 + 38, (ushort)c.V1);
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x2CF8;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801CF5E0;
        // A type 0x26 child gets bit 0x100 ORed with the parent's +86 in its +48 and copies the
        // parent's +20; L0 turns that bit back into a +86 value.
        TE5_AllocEntity(c, m);
        c.S2 = c.V0;
        if (c.S2 == 0) {
            c.A0 = 0x26;
        } else {
            c.A0 = 0x26;
            c.A1 = c.S0;
            c.A2 = c.S2;
            c.RA = 0x801CF5F8;
            TE5_CreateEntityFromEntity(c, m);
            c.V0 = m.ReadU16(c.S2 + 48);
            c.V0 = c.V0 | 256;
            m.WriteU16(c.S2 + 48, (ushort)c.V0);
            c.V1 = m.ReadU16(c.S0 + 86);
            c.V0 = c.V0 | c.V1;
            m.WriteU16(c.S2 + 48, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S0 + 20);
            m.WriteU16(c.S2 + 20, (ushort)c.V0);
        }
        // 0xF7FF0000 | 0xFFFF is 0xF7FFFFFF, so the AND clears only bit 0x08000000 of +52; +136 =
        // 0x20 and +152 = 0xC0 become the two L20 counters.
        c.A0 = 0xF7FF0000;
        c.V1 = m.ReadU16(c.S0 + 46);
        c.V0 = 0x815F;
        m.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.V0 = 0xD4;
        m.WriteU16(c.S0 + 36, (ushort)c.V0);
        c.V0 = 0x28;
        m.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = 0xD5;
        m.WriteU16(c.S0 + 6, (ushort)c.V0);
        c.V0 = 0x20;
        m.WriteU16(c.S0 + 136, (ushort)c.V0);
        c.V0 = 0xC0;
        m.WriteU16(c.S0 + 152, (ushort)c.V0);
        c.V0 = m.ReadU32(c.S0 + 52);
        c.A0 = c.A0 | 65535;
        m.WriteU8(c.S0 + 25, 0);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 & c.A0;
        m.WriteU32(c.S0 + 52, c.V0);
        m.WriteU16(c.S0 + 46, (ushort)c.V1);
        goto L34;
// While +136 is nonzero it counts down and a spawn is tried whenever the new value is a multiple
// of 8: from L19's 0x20 that is at 24, 16, 8 and 0.
L20: ;
        c.A0 = 0;
        c.V1 = (uint)(short)m.ReadU16(c.S0 + 136);
        c.V0 = 0x815F;
        m.WriteU16(c.S0 + 22, (ushort)c.V0);
        if (c.V1 == 0) {
            c.V0 = c.V1;
        } else {
            c.V0 = c.V1;
            c.V0 = c.V0 - 1;
            m.WriteU16(c.S0 + 136, (ushort)c.V0);
            c.V0 = c.V0 & 7;
            c.V0 = (c.V0 < 1) ? 1u : 0u;
            c.A0 = c.V0;
            goto L21;
        }
        // Once +136 is zero, +152 counts down and a spawn is tried when the new count n is
        // divisible by n / 32 + 1: from 0xC0, 191 gives divisor 6 and remainder 5 (no spawn), 186
        // gives remainder 0, and below 32 every call spawns; at zero +46 advances with no spawn.
        c.V0 = m.ReadU16(c.S0 + 152);
        c.V0 = c.V0 - 1;
        m.WriteU16(c.S0 + 152, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        if (c.V1 != 0) {
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V1 + 31;
            }
            // The +31 bias for negative counts makes the arithmetic shift round toward zero like a
            // signed divide by 32; for positive counts the divisor is at least 1.
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V0 = c.V0 + 1;
            if (c.V0 != 0) {
                if (c.V1 == 0x80000000 && c.V0 == 0xFFFFFFFF) {
                    c.LO = 0x80000000;
                    c.HI = 0;
                } else {
                    c.LO = (uint)((int)c.V1 / (int)c.V0);
                    c.HI = (uint)((int)c.V1 % (int)c.V0);
                }
            }
            if (c.V0 == 0) {
                Bios.Break(c, m);
            }
            c.At = 0xFFFFFFFF;
            if (c.V0 != c.At) {
                c.At = 0x80000000;
            } else {
                c.At = 0x80000000;
                if (c.V1 == c.At) {
                    Bios.Break(c, m);
                }
            }
            c.V1 = c.HI;
            if (c.V1 != 0) {
                c.V0 = c.A0 & 255;
                goto L22;
            }
            c.V0 = c.A0 & 255;
            c.A0 = 1;
        } else {
            c.V0 = m.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1;
            m.WriteU16(c.S0 + 46, (ushort)c.V0);
        }
L21: ;
        c.V0 = c.A0 & 255;
L22: ;
        // A0's low byte is the spawn flag from either counter path; zero skips the spawn.
        if (c.V0 == 0) {
            goto L34;
        }
        c.RA = 0x801CF744;
        // A slot is requested only when the low two bits of Random_te5 are zero, and the spawn
        // needs a nonzero S2.
        Random_te5(c, m);
        c.V0 = c.V0 & 3;
        if (c.V0 == 0) {
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x2CF8;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801CF760;
            TE5_AllocEntity(c, m);
            c.S2 = c.V0;
        }
        if (c.S2 == 0) {
            c.A0 = 0x29;
            goto L34;
        }
        c.A0 = 0x29;
        c.A1 = c.S2;
        c.RA = 0x801CF774;
        // The type 0x29 child gets +48 = 0xD522, +2 offset by (r & 3) * 8 - 12, one of -12, -4, 4
        // or 12, and +6 = 0x100 - (r & 7) * 16, from 256 down to 144, each r a fresh Random_te5
        // value.
        TE5_CreateEntityFromCurrentEntity(c, m);
        c.V0 = 0xD522;
        m.WriteU16(c.S2 + 48, (ushort)c.V0);
        c.RA = 0x801CF780;
        Random_te5(c, m);
        c.V0 = c.V0 & 3;
        c.V1 = m.ReadU16(c.S0 + 2);
        c.V0 = c.V0 << 3;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 - 12;
        m.WriteU16(c.S2 + 2, (ushort)c.V1);
        c.RA = 0x801CF79C;
        Random_te5(c, m);
        c.V0 = c.V0 & 7;
        c.V0 = c.V0 << 4;
        c.V1 = 0x100;
        c.V1 = c.V1 - c.V0;
        m.WriteU16(c.S2 + 6, (ushort)c.V1);
        goto L34;
// Works on the record L19 kept in +124: byte +37 takes the old +49 while +49 drops by one, and +34
// takes the old +46 while +46 drops by one.
L23: ;
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x2CF8;
        c.S1 = m.ReadU32(c.S0 + 124);
        c.A1 = c.A0 + 6016;
        c.V1 = m.ReadU8(c.S1 + 49);
        c.A2 = m.ReadU16(c.S1 + 46);
        c.V0 = c.V1 + 255;
        m.WriteU8(c.S1 + 49, (byte)c.V0);
        c.V0 = c.A2 - 1;
        m.WriteU8(c.S1 + 37, (byte)c.V1);
        m.WriteU16(c.S1 + 46, (ushort)c.V0);
        m.WriteU16(c.S1 + 34, (ushort)c.A2);
        c.RA = 0x801CF7E8;
        TE5_AllocEntity(c, m);
        c.S2 = c.V0;
        if (c.S2 == 0) {
            c.A0 = 0x29;
        } else {
            // A type 0x29 child with +48 = 0xD520 lands at -12, -4, 4 or 12 from +2 and at +37 - 4
            // in +6.
            c.A0 = 0x29;
            c.A1 = c.S2;
            c.RA = 0x801CF7FC;
            TE5_CreateEntityFromCurrentEntity(c, m);
            c.V0 = 0xD520;
            m.WriteU16(c.S2 + 48, (ushort)c.V0);
            c.RA = 0x801CF808;
            Random_te5(c, m);
            c.V0 = c.V0 & 3;
            c.V1 = m.ReadU16(c.S0 + 2);
            c.V0 = c.V0 << 3;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 - 12;
            m.WriteU16(c.S2 + 2, (ushort)c.V1);
            c.V0 = m.ReadU8(c.S1 + 37);
            c.V0 = c.V0 - 4;
            m.WriteU16(c.S2 + 6, (ushort)c.V0);
        }
        // The state ends when +37 falls below +13: with L19's 0xFF and 0x80 that is the 129th
        // call, which stores +50 = 8 in the record and +136 = 0x40 and advances +46 through L24.
        c.V0 = m.ReadU8(c.S1 + 37);
        c.V1 = m.ReadU8(c.S1 + 13);
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 8;
            goto L34;
        }
        c.V0 = 8;
        m.WriteU16(c.S1 + 50, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S0 + 46);
        c.V1 = 0x40;
// Shared tail: L24 stores V1 as +136, L25 adds one to V0 and L26 writes V0 to +46, so callers load
// V0 with +46 (or +46 + 1 for L26) first.
L24: ;
        m.WriteU16(c.S0 + 136, (ushort)c.V1);
L25: ;
        c.V0 = c.V0 + 1;
L26: ;
        m.WriteU16(c.S0 + 46, (ushort)c.V0);
        goto L34;
// Clears +86 and counts +136 down; zero leaves through L32, anything else through L34.
L27: ;
        c.V0 = m.ReadU16(c.S0 + 136);
        m.WriteU16(c.S0 + 86, 0);
        c.V0 = c.V0 - 1;
        m.WriteU16(c.S0 + 136, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        goto L31;
// Stores +145 = 7 every call, so L34's decrement leaves 6 and never reloads; +136 counts down
// first, then +108 drops by one per call and the entity leaves through L32 when it reaches zero.
L28: ;
        c.V1 = (uint)(short)m.ReadU16(c.S0 + 136);
        c.V0 = 0x815F;
        m.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.V0 = 0x30;
        m.WriteU8(c.S0 + 24, (byte)c.V0);
        c.V0 = 8;
        m.WriteU8(c.S0 + 25, (byte)c.V0);
        c.V0 = 7;
        m.WriteU16(c.S0 + 60, 0);
        m.WriteU8(c.S0 + 145, (byte)c.V0);
        if (c.V1 == 0) {
            c.V0 = c.V1;
        } else {
            c.V0 = c.V1;
            c.V0 = c.V0 - 1;
            m.WriteU16(c.S0 + 136, (ushort)c.V0);
            goto L34;
        }
        c.V0 = m.ReadU8(c.S0 + 108);
        c.V0 = c.V0 - 1;
        goto L30;
// Mirrors the entity linked through +156: +2, +6, +20 and +86 are copied, +36 is the linked value
// plus one, and +145 = 7 keeps L34 from reloading.
L29: ;
        c.S2 = m.ReadU32(c.S0 + 156);
        c.V0 = 0x815F;
        m.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.V0 = 7;
        m.WriteU16(c.S0 + 60, 0);
        m.WriteU8(c.S0 + 145, (byte)c.V0);
        c.V0 = m.ReadU16(c.S2 + 2);
        m.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S2 + 6);
        m.WriteU16(c.S0 + 6, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S2 + 20);
        m.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S2 + 36);
        // Signed division by 3 without a divide: the high word of x * 0x55555556 is floor(x / 3),
        // and subtracting x >> 31 adds one back for negative x so the result truncates toward
        // zero. Example: linked +108 = 0x30 gives x = 80 and 26; 200 gives x = -72, high word -25,
        // result -24.
        c.A0 = 0x55550000;
        c.V0 = c.V0 + 1;
        m.WriteU16(c.S0 + 36, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S2 + 86);
        c.A0 = c.A0 | 21846;
        m.WriteU16(c.S0 + 86, (ushort)c.V0);
        c.V0 = m.ReadU8(c.S2 + 108);
        c.V1 = 0x80;
        c.V1 = c.V1 - c.V0;
        long e = (long)(int)c.V1 * (long)(int)c.A0;
        c.LO = (uint)e;
        c.HI = (uint)(e >> 32);
        c.V1 = (uint)((int)c.V1 >> 31);
        c.V0 = c.HI;
        c.V0 = c.V0 - c.V1;
// Stores the byte and reads it back so L31 tests the 8-bit value; 0 minus one becomes 0xFF and
// does not exit.
L30: ;
        m.WriteU8(c.S0 + 108, (byte)c.V0);
        c.V0 = m.ReadU8(c.S0 + 108);
L31: ;
        if (c.V0 != 0) {
            goto L34;
        }
// Calls the routine at 0x801C16F0 with the entity in A0, then returns through L36 without the L34
// tail.
L32: ;
        c.A0 = c.S0;
        c.RA = 0x801CF954;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0);
        goto L36;
// Prints the signed +86 with the format at 0x801BC980, then tests two bits of the halfword at
// 0x80096F48.
L33: ;
        c.A1 = (uint)(short)m.ReadU16(c.S0 + 86);
        c.A0 = 0x801C0000;
        c.A0 = c.A0 - 0x3680;
        c.RA = 0x801CF970;
        SoTN_main.FntPrint(c, m);
        c.V0 = 0x80090000;
        // Bit 0x80 raises +86 by one when set while +48 is zero, and +48 then holds 1 until a call
        // sees the bit clear, so a bit held across calls counts once; while the latch is held the
        // code jumps to L34 and skips the 0x20 check.
        c.V0 = m.ReadU16(c.V0 + 0x6F48);
        c.V0 = c.V0 & 128;
        if (c.V0 != 0) {
            c.V0 = m.ReadU16(c.S0 + 48);
            if (c.V0 != 0) {
                goto L34;
            }
            c.V0 = m.ReadU16(c.S0 + 86);
            c.V1 = m.ReadU16(c.S0 + 48);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 | 1;
            m.WriteU16(c.S0 + 86, (ushort)c.V0);
            m.WriteU16(c.S0 + 48, (ushort)c.V1);
        } else {
            m.WriteU16(c.S0 + 48, 0);
        }
        // Bit 0x20 works the same way with +46 as the latch and lowers +86 by one.
        c.V0 = 0x80090000;
        c.V0 = m.ReadU16(c.V0 + 0x6F48);
        c.V0 = c.V0 & 32;
        if (c.V0 != 0) {
            c.V0 = m.ReadU16(c.S0 + 46);
            if (c.V0 == 0) {
                c.V0 = m.ReadU16(c.S0 + 86);
                c.V1 = m.ReadU16(c.S0 + 46);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 | 1;
                m.WriteU16(c.S0 + 86, (ushort)c.V0);
                m.WriteU16(c.S0 + 46, (ushort)c.V1);
            }
        } else {
            m.WriteU16(c.S0 + 46, 0);
        }
    }
// Common tail: the +145 byte counts down, and at zero it is reloaded from S3, +22 becomes 530 plus
// the current +146, and +146 moves by +144 (1, or 255 acting as -1); passing above +147 sets +144
// to 255, dropping below +138 sets it to 1.
L34: ;
    c.V0 = m.ReadU8(c.S0 + 145);
    c.V0 = c.V0 - 1;
    m.WriteU8(c.S0 + 145, (byte)c.V0);
    c.V0 = c.V0 & 255;
    if (c.V0 == 0) {
        // Example with L0's bounds 1 and 3 and start +146 = 1: +146 runs 2, 3, 4, 3, 2, 1, 0, 1
        // and +22 takes 531, 532, 533, 534, 533, 532, 531, 530, so each bound is overshot by one
        // before the step flips.
        c.V0 = m.ReadU8(c.S0 + 146);
        c.A0 = m.ReadU8(c.S0 + 144);
        c.V1 = m.ReadU8(c.S0 + 146);
        m.WriteU8(c.S0 + 145, (byte)c.S3);
        c.V0 = c.V0 + c.A0;
        m.WriteU8(c.S0 + 146, (byte)c.V0);
        c.A0 = m.ReadU8(c.S0 + 146);
        c.V0 = m.ReadU8(c.S0 + 147);
        c.V1 = c.V1 + 530;
        c.V0 = (c.V0 < c.A0) ? 1u : 0u;
        if (c.V0 == 0) {
            m.WriteU16(c.S0 + 22, (ushort)c.V1);
        } else {
            m.WriteU16(c.S0 + 22, (ushort)c.V1);
            c.V0 = 255;
            m.WriteU8(c.S0 + 144, (byte)c.V0);
        }
        c.V0 = m.ReadU8(c.S0 + 146);
        c.V1 = m.ReadU8(c.S0 + 138);
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            m.WriteU8(c.S0 + 144, (byte)c.V0);
        }
    }
    // +86 below 13 (signed) gives +16 = -6, +18 = -1 and +70 = 8; otherwise +16 and +18 are -1 and
    // +70 = 0xB; +71 is 0x28 either way.
    c.V0 = (uint)(short)m.ReadU16(c.S0 + 86);
    c.V0 = ((int)c.V0 < 13) ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = 0xFFFFFFFA;
    } else {
        c.V0 = 0xFFFFFFFA;
        m.WriteU16(c.S0 + 16, (ushort)c.V0);
        c.V0 = 0xFFFFFFFF;
        m.WriteU16(c.S0 + 18, (ushort)c.V0);
        c.V0 = 8;
        goto L35;
    }
    c.V0 = 0xFFFFFFFF;
    m.WriteU16(c.S0 + 16, (ushort)c.V0);
    m.WriteU16(c.S0 + 18, (ushort)c.V0);
    c.V0 = 0xB;
L35: ;
    m.WriteU8(c.S0 + 70, (byte)c.V0);
    c.V0 = 0x28;
    m.WriteU8(c.S0 + 71, (byte)c.V0);
// Restores the five registers the prologue saved and frees the 208-byte frame.
L36: ;
    c.RA = m.ReadU32(c.SP + 200);
    c.S3 = m.ReadU32(c.SP + 196);
    c.S2 = m.ReadU32(c.SP + 192);
    c.S1 = m.ReadU32(c.SP + 188);
    c.S0 = m.ReadU32(c.SP + 184);
    c.SP = c.SP + 208;
    return;
// From here to L49 the entity is S1 and S0 is reused for children and records. L37 initializes
// with 0x801808A8, stores +16 = 1 and +18 = 4 and calls func_801C2584(2).
L37: ;
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x8A8;
    c.RA = 0x801D026C;
    TE5_InitializeEntity(c, m);
    c.A0 = 2;
    c.V0 = 1;
    m.WriteU16(c.S1 + 16, (ushort)c.V0);
    c.V0 = 4;
    m.WriteU16(c.S1 + 18, (ushort)c.V0);
    c.RA = 0x801D0284;
    func_801C2584(c, m);
    goto L47;
// Bit 0 of TE5_UnkCollisionFunc3 with 0x801819E8 goes to L42; otherwise only the L47 tail runs.
L38: ;
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x19E8;
    c.RA = 0x801D029C;
    TE5_UnkCollisionFunc3(c, m);
    c.V0 = c.V0 & 1;
    if (c.V0 != 0) {
        goto L42;
    }
    goto L47;
// When +46 is 0, loads +128 = 0x80; each call then sets +8 to 0x6000 when +20 is nonzero or
// -0x6000 when zero, and +20 flips each time +128 counts back to zero, every 128 calls.
L39: ;
    c.V0 = m.ReadU16(c.S1 + 46);
    if (c.V0 != 0) {
        c.V1 = 0x80;
    } else {
        c.V1 = 0x80;
        c.V0 = m.ReadU16(c.S1 + 46);
        m.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        m.WriteU16(c.S1 + 46, (ushort)c.V0);
    }
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x1A00;
    c.A1 = c.S1;
    c.RA = 0x801D02E0;
    TE5_AnimateEntity(c, m);
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x19F8;
    c.RA = 0x801D02F0;
    TE5_UnkCollisionFunc2(c, m);
    c.V0 = m.ReadU16(c.S1 + 20);
    if (c.V0 != 0) {
        c.V0 = 0x6000;
    } else {
        c.V0 = 0x6000;
        c.V0 = 0xFFFFA000;
    }
    m.WriteU32(c.S1 + 8, c.V0);
    c.V0 = m.ReadU16(c.S1 + 128);
    c.V0 = c.V0 - 1;
    m.WriteU16(c.S1 + 128, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    if (c.V0 != 0) {
        c.V1 = 0x80;
    } else {
        c.V1 = 0x80;
        c.V0 = m.ReadU16(c.S1 + 20);
        m.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V0 = c.V0 ^ 1;
        m.WriteU16(c.S1 + 20, (ushort)c.V0);
    }
    // With a 1-in-64 chance (low six bits of Random_te5 zero) a type 0x2D child is made, shifted
    // 16 in +2 along +20 and 12 further in +6.
    c.RA = 0x801D033C;
    Random_te5(c, m);
    c.V0 = c.V0 & 63;
    if (c.V0 == 0) {
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x2CF8;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801D0358;
        TE5_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 0x2D;
        } else {
            c.A0 = 0x2D;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D0370;
            TE5_CreateEntityFromEntity(c, m);
            c.V0 = m.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                c.V0 = m.ReadU16(c.S0 + 2);
                c.V0 = c.V0 + 16;
            } else {
                c.V0 = m.ReadU16(c.S0 + 2);
                c.V0 = c.V0 - 16;
            }
            m.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S0 + 6);
            c.V0 = c.V0 + 12;
            m.WriteU16(c.S0 + 6, (ushort)c.V0);
        }
    }
    // When the low TE5_GetSideToPlayer bit equals the halfword at 0x80072E9C and the 0x801C19F0
    // result is below 128, +20 takes the inverted bit and func_801C2584 gets 3.
    c.RA = 0x801D03B4;
    TE5_GetSideToPlayer(c, m);
    c.V1 = 0x80070000;
    c.V1 = m.ReadU16(c.V1 + 0x2E9C);
    c.S0 = c.V0 & 1;
    if (c.V1 != c.S0) {
        goto L47;
    }
    c.RA = 0x801D03D0;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0);
    c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = c.S0 ^ 1;
        goto L47;
    }
    c.V0 = c.S0 ^ 1;
    m.WriteU16(c.S1 + 20, (ushort)c.V0);
    c.A0 = 3;
    c.RA = 0x801D03E8;
    func_801C2584(c, m);
    goto L47;
// Re-aims +20 whenever animating with 0x80181A90 returns zero, moves with +8 = 0xC000 or
// 0xFFFF0000 | 0x4000 = -0xC000, spawns 1-in-64 type 0x2D children at an 18 offset, and calls
// func_801C2584(4) once the 0x801C19F0 result is below 40.
L40: ;
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x1A90;
    c.A1 = c.S1;
    c.RA = 0x801D0400;
    TE5_AnimateEntity(c, m);
    if (c.V0 == 0) {
        c.RA = 0x801D0410;
        TE5_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        m.WriteU16(c.S1 + 20, (ushort)c.V0);
    }
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x19F8;
    c.RA = 0x801D042C;
    TE5_UnkCollisionFunc2(c, m);
    c.V0 = m.ReadU16(c.S1 + 20);
    if (c.V0 != 0) {
        c.V0 = 0xC000;
    } else {
        c.V0 = 0xC000;
        c.V0 = 0xFFFF0000;
        c.V0 = c.V0 | 16384;
    }
    m.WriteU32(c.S1 + 8, c.V0);
    c.RA = 0x801D044C;
    Random_te5(c, m);
    c.V0 = c.V0 & 63;
    if (c.V0 == 0) {
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x2CF8;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801D0468;
        TE5_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 0x2D;
        } else {
            c.A0 = 0x2D;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D0480;
            TE5_CreateEntityFromEntity(c, m);
            c.V0 = m.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                c.V0 = m.ReadU16(c.S0 + 2);
                c.V0 = c.V0 + 18;
            } else {
                c.V0 = m.ReadU16(c.S0 + 2);
                c.V0 = c.V0 - 18;
            }
            m.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S0 + 6);
            c.V0 = c.V0 + 12;
            m.WriteU16(c.S0 + 6, (ushort)c.V0);
        }
    }
    c.RA = 0x801D04C4;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0);
    c.V0 = ((int)c.V0 < 40) ? 1u : 0u;
    if (c.V0 == 0) {
        goto L47;
    }
    c.A0 = 4;
    c.RA = 0x801D04D8;
    func_801C2584(c, m);
    goto L47;
// Bit 0x80 of the animation result together with +80 = 10 plays sound 0x60B; a nonzero result
// keeps the state, zero falls into L42.
L41: ;
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x1A10;
    c.A1 = c.S1;
    c.RA = 0x801D04F0;
    TE5_AnimateEntity(c, m);
    c.S0 = c.V0;
    c.V0 = c.S0 & 128;
    if (c.V0 == 0) {
        c.V0 = 10;
    } else {
        c.V0 = 10;
        c.V1 = m.ReadU16(c.S1 + 80);
        if (c.V1 == c.V0) {
            c.A0 = 0x60B;
            c.RA = 0x801D0518;
            TE5_PlaySfxPositional(c, m);
        }
    }
    if (c.S0 != 0) {
        goto L47;
    }
// Shared by L38 and L41: func_801C2584 with 1.
L42: ;
    c.A0 = 1;
    c.RA = 0x801D0528;
    func_801C2584(c, m);
    goto L47;
// When +46 is 0, makes a type 0x2E child whose +20 is the raw low TE5_GetSideToPlayer bit, not
// inverted as elsewhere; when the animation at 0x80181A34 ends, func_801C2584(1) runs and +46
// advances again.
L43: ;
    c.V0 = m.ReadU16(c.S1 + 46);
    if (c.V0 == 0) {
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x2CF8;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801D0550;
        TE5_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 0x2E;
        } else {
            c.A0 = 0x2E;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D0568;
            TE5_CreateEntityFromEntity(c, m);
            c.RA = 0x801D0570;
            TE5_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            m.WriteU16(c.S0 + 20, (ushort)c.V0);
        }
        c.V0 = m.ReadU16(c.S1 + 46);
        c.V0 = c.V0 + 1;
        m.WriteU16(c.S1 + 46, (ushort)c.V0);
    }
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x1A34;
    c.A1 = c.S1;
    c.RA = 0x801D0598;
    TE5_AnimateEntity(c, m);
    if (c.V0 != 0) {
        goto L47;
    }
    c.A0 = 1;
    c.RA = 0x801D05A8;
    func_801C2584(c, m);
    c.V0 = m.ReadU16(c.S1 + 46);
    c.V0 = c.V0 + 1;
    m.WriteU16(c.S1 + 46, (ushort)c.V0);
    goto L47;
// When +46 is 0, the 0x8003C6B4 function is called with A0 = 4 and A1 = 0x14; -1 ends the entity
// through 0x801C16F0 and returns at L49 without the L47 tail, else the 52-byte record goes to
// +124, the index to +100, bit 0x800000 to +52, and sound 0x7BF plays.
L44: ;
    c.V0 = m.ReadU16(c.S1 + 46);
    if (c.V0 != 0) {
        c.A0 = 4;
    } else {
        c.A0 = 4;
        c.V0 = 0x80040000;
        c.V0 = m.ReadU32(c.V0 - 0x394C);
        c.A1 = 0x14;
        c.RA = 0x801D05E0;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A1 != c.V0) {
            c.V0 = c.A1 << 1;
        } else {
            c.V0 = c.A1 << 1;
            c.A0 = c.S1;
            c.RA = 0x801D05FC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0);
            goto L49;
        }
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6A9C;
        c.S0 = c.V0 + c.V1;
        c.A0 = 0x7BF;
        c.V0 = m.ReadU32(c.S1 + 52);
        c.V1 = 0x800000;
        m.WriteU32(c.S1 + 100, c.A1);
        m.WriteU32(c.S1 + 124, c.S0);
        c.V0 = c.V0 | c.V1;
        m.WriteU32(c.S1 + 52, c.V0);
        c.RA = 0x801D0640;
        TE5_PlaySfxPositional(c, m);
        c.V0 = m.ReadU16(c.S1 + 46);
        c.V0 = c.V0 + 1;
        m.WriteU16(c.S1 + 46, (ushort)c.V0);
    }
    // While +80 is below 13 and the low three bits of the word at 0x8003C854 are zero, a type 0x2E
    // child takes its +20 from +132, moves 4 in +2 (minus when +20 is nonzero) and 4 further in
    // +6.
    c.V0 = m.ReadU16(c.S1 + 80);
    c.V0 = (c.V0 < 13) ? 1u : 0u;
    if (c.V0 != 0) {
        c.V0 = 0x80040000;
        c.V0 = m.ReadU32(c.V0 - 0x37AC);
        c.V0 = c.V0 & 7;
        if (c.V0 != 0) {
            goto L45;
        }
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x2CF8;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801D068C;
        TE5_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A1 = c.S1;
        } else {
            c.A1 = c.S1;
            c.A0 = 0x2E;
            c.A2 = c.S0;
            c.RA = 0x801D06A4;
            TE5_CreateEntityFromEntity(c, m);
            c.V0 = m.ReadU8(c.S1 + 132);
            m.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                c.V0 = m.ReadU16(c.S0 + 2);
                c.V0 = c.V0 - 4;
            } else {
                c.V0 = m.ReadU16(c.S0 + 2);
                c.V0 = c.V0 + 4;
            }
            m.WriteU16(c.S0 + 2, (ushort)c.V0);
            c.V0 = m.ReadU16(c.S0 + 6);
            c.V0 = c.V0 + 4;
            m.WriteU16(c.S0 + 6, (ushort)c.V0);
        }
    } else {
        // From +80 = 13 on, when the low two bits of that word are zero, TE5_FindFirstUnkPrim2
        // searches from the +124 record with A1 = 2, and on a hit, after TE5_UnkPolyFunc2, +132
        // goes into byte +40 of the record it links to.
        c.V0 = 0x80040000;
        c.V0 = m.ReadU32(c.V0 - 0x37AC);
        c.V0 = c.V0 & 3;
        if (c.V0 != 0) {
            goto L45;
        }
        c.A0 = m.ReadU32(c.S1 + 124);
        c.A1 = 2;
        c.RA = 0x801D0714;
        TE5_FindFirstUnkPrim2(c, m);
        c.S0 = c.V0;
        if (c.S0 != 0) {
            c.A0 = c.S0;
            c.RA = 0x801D0728;
            TE5_UnkPolyFunc2(c, m);
            c.V1 = m.ReadU32(c.S0);
            c.V0 = m.ReadU8(c.S1 + 132);
            m.WriteU8(c.V1 + 40, (byte)c.V0);
        }
    }
    // Bit 0 of +132 flips each time either branch passes its timing check; a failed check jumps to
    // L45 and leaves it.
    c.V0 = m.ReadU8(c.S1 + 132);
    c.V0 = c.V0 ^ 1;
    m.WriteU8(c.S1 + 132, (byte)c.V0);
// With bit 0x800000 of +52 set, walks the chain from +124 through each record's first word until a
// zero link, calling 0x801CFFD4 on each record whose byte +43 has bit 8 set.
L45: ;
    c.V0 = m.ReadU32(c.S1 + 52);
    c.V1 = 0x800000;
    c.V0 = c.V0 & c.V1;
    if (c.V0 != 0) {
        c.S0 = m.ReadU32(c.S1 + 124);
        if (c.S0 != 0) {
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = m.ReadU8(c.S0 + 43);
                c.V0 = c.V0 & 8;
                if (c.V0 != 0) {
                    c.A0 = c.S0;
                    c.RA = 0x801D0788;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CFFD4);
                }
                c.S0 = m.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
    }
    // When animating with 0x80181A48 returns zero, a type 2 child gets +48 = 2, +6 plus 16 and +2
    // minus 8 when +20 is nonzero or plus 8 otherwise; then +128 = 0x40, +86 = 0, sound 0x688
    // plays and +44 advances.
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x1A48;
    c.A1 = c.S1;
    c.RA = 0x801D07A8;
    TE5_AnimateEntity(c, m);
    if (c.V0 != 0) {
        goto L47;
    }
    c.A0 = 0x80080000;
    c.A0 = c.A0 - 0x2CF8;
    c.A1 = c.A0 + 6016;
    c.RA = 0x801D07C0;
    TE5_AllocEntity(c, m);
    c.S0 = c.V0;
    if (c.S0 == 0) {
        c.A0 = 2;
    } else {
        c.A0 = 2;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801D07D8;
        TE5_CreateEntityFromEntity(c, m);
        c.V0 = m.ReadU16(c.S0 + 6);
        c.V1 = 2;
        m.WriteU16(c.S0 + 48, (ushort)c.V1);
        c.V0 = c.V0 + 16;
        m.WriteU16(c.S0 + 6, (ushort)c.V0);
        c.V0 = m.ReadU16(c.S1 + 20);
        if (c.V0 != 0) {
            c.V0 = m.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - 8;
        } else {
            c.V0 = m.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 8;
        }
        m.WriteU16(c.S0 + 2, (ushort)c.V0);
    }
    c.A0 = 0x688;
    c.V0 = 0x40;
    m.WriteU16(c.S1 + 128, (ushort)c.V0);
    m.WriteU16(c.S1 + 86, 0);
    c.RA = 0x801D082C;
    TE5_PlaySfxPositional(c, m);
    c.V0 = m.ReadU16(c.S1 + 44);
    c.V0 = c.V0 + 1;
    m.WriteU16(c.S1 + 44, (ushort)c.V0);
    goto L47;
// Same record walk as L45, then +128 counts down (64 calls from L44's 0x40) and at zero 0x801C16F0
// is called on the entity, still finishing through L47.
L46: ;
    c.V0 = m.ReadU32(c.S1 + 52);
    c.V1 = 0x800000;
    c.V0 = c.V0 & c.V1;
    if (c.V0 != 0) {
        c.S0 = m.ReadU32(c.S1 + 124);
        if (c.S0 != 0) {
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = m.ReadU8(c.S0 + 43);
                c.V0 = c.V0 & 8;
                if (c.V0 != 0) {
                    c.A0 = c.S0;
                    c.RA = 0x801D0880;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CFFD4);
                }
                c.S0 = m.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
    }
    c.V0 = m.ReadU16(c.S1 + 128);
    c.V0 = c.V0 - 1;
    m.WriteU16(c.S1 + 128, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    if (c.V0 == 0) {
        c.A0 = c.S1;
        c.RA = 0x801D08B4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0);
    }
// +86 - 11 is below 2 unsigned only for +86 of 11 or 12 (10 gives 0xFFFFFFFF); those get +70 =
// 0x12, +71 = 0xC and -12 in both +16 and +18, all others +70 = 4, +71 = 0x16, +16 = 1 and +18 =
// 4.
L47: ;
    c.V0 = m.ReadU16(c.S1 + 86);
    c.V0 = c.V0 - 11;
    c.V0 = (c.V0 < 2) ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = 0x12;
    } else {
        c.V0 = 0x12;
        m.WriteU8(c.S1 + 70, (byte)c.V0);
        c.V0 = 0xC;
        m.WriteU8(c.S1 + 71, (byte)c.V0);
        c.V0 = 0xFFFFFFF4;
        m.WriteU16(c.S1 + 16, (ushort)c.V0);
        goto L48;
    }
    c.V0 = 4;
    m.WriteU8(c.S1 + 70, (byte)c.V0);
    c.V0 = 0x16;
    m.WriteU8(c.S1 + 71, (byte)c.V0);
    c.V0 = 1;
    m.WriteU16(c.S1 + 16, (ushort)c.V0);
    c.V0 = 4;
L48: ;
    m.WriteU16(c.S1 + 18, (ushort)c.V0);
// Restores RA, S1 and S0 from SP+24, SP+20 and SP+16 and pops 32 bytes.
L49: ;
    c.RA = m.ReadU32(c.SP + 24);
    c.S1 = m.ReadU32(c.SP + 20);
    c.S0 = m.ReadU32(c.SP + 16);
    c.SP = c.SP + 32;
    return;
}

}
}
