/*
 * Drives one game entity through a step stored at entity +44. Step 0 initialises it one of two
 * ways. Step 1 runs every later frame: it updates a record whose address was saved in the entity,
 * and when a probe call sets bit 0 of its result word it spawns a follow-up entity and destroys
 * this one. A second routine advances a shared buffer pointer, prints text, waits for drawing and
 * vertical blank and presents the buffer. A third repeats that frame until the pad is released and
 * then pressed again.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
namespace Recompiled {
    public static partial class SoTN_rno1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_EntityBreakableDebris(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Reserves a 72-byte frame: S0, S1 and RA are saved at +56..+64, and SP+16 is used as
            // the probe's result word; every path leaves through L2, which restores them.
            c.SP = c.SP - 72u;
            a.WriteU32(c.SP + 60u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 64u, c.RA);
            a.WriteU32(c.SP + 56u, c.S0);
            // The step is checked first: 0 runs the setup below, 1 jumps to the per-frame code at
            // L0, and any other value returns at once.
            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L2;
                }
                goto L0;
            }
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 & 256u;
            // With bit 256 of the parameter at +48 set, the entity gets a fixed setup and its step
            // is set to 256, so later calls match neither 0 nor 1 and only return.
            if (c.V0 != 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1684u;
                c.RA = 2149213448u;
                RNO1_InitializeEntity(c, m);
                c.V0 = 4294934538u;
                a.WriteU16(c.S1 + 84u, (ushort)c.V0);
                c.V0 = 91u;
                a.WriteU16(c.S1 + 90u, (ushort)c.V0);
                c.V0 = 556u;
                a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 21u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.V0 = 106u;
                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V0 = 256u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                goto L2;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1660u;
            c.RA = 2149213516u;
            RNO1_InitializeEntity(c, m);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 2u;
            c.RA = 2149213540u;
            // The call through the table gets A0 = 4 and A1 = 2; its result is sign-extended from
            // 16 bits, and -1 means nothing was obtained, so the entity is destroyed at L1.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
                goto L1;
            }
            // Shifts and adds form index × 52: 2i + i = 3i, ×4 = 12i, + i = 13i, ×4 = 52i. For i =
            // 3 the record sits 156 bytes past the base.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.A0 = c.S0;
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S1 + 100u, c.A1);
            // The index goes to +100 and the record address to +124; the per-frame code reloads
            // the record from +124, so this store must precede any step-1 call.
            a.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 52u, c.V0);
            c.RA = 2149213620u;
            RNO1_UnkPolyFunc2(c, m);
            c.V0 = 22u;
            a.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 560u;
            a.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 152u;
            a.WriteU8(c.S0 + 36u, (byte)c.V0);
            a.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V0 = 167u;
            a.WriteU8(c.S0 + 48u, (byte)c.V0);
            a.WriteU8(c.S0 + 24u, (byte)c.V0);
            // Byte values come from the parameter: p × 16 − 124, and that plus 15. For p = 9 they
            // are 20 and 35.
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - 124u;
            c.V1 = c.V0 + 15u;
            a.WriteU8(c.S0 + 49u, (byte)c.V1);
            a.WriteU8(c.S0 + 37u, (byte)c.V1);
            // The record's first word points to a second structure, which receives the entity's
            // u16 values at +2 and +6 and the constants 16, 16 and 128.
            c.V1 = a.ReadU32(c.S0);
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            a.WriteU8(c.S0 + 13u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S1 + 2u);
            a.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.S1 + 6u);
            a.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0);
            c.V1 = 16u;
            a.WriteU16(c.V0 + 28u, (ushort)c.V1);
            c.V0 = a.ReadU32(c.S0);
            a.WriteU16(c.V0 + 30u, (ushort)c.V1);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = 128u;
            a.WriteU8(c.V1 + 42u, (byte)c.V0);
            c.V1 = a.ReadU16(c.S1 + 36u);
            c.V0 = 2u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            a.WriteU16(c.S0 + 38u, (ushort)c.V1);
            c.RA = 2149213784u;
            Random_rno1(c, m);
            // The random number is masked to 0..7 and shifted by 12, then 0x8000 is added, giving
            // 0x8000..0xF000; for 3 this is 0xB000. When the u16 at +20 is zero the value is
            // stored negated.
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 << 12;
            c.S0 = 32768u;
            c.V1 = a.ReadU16(c.S1 + 20u);
            c.V0 = c.V0 + c.S0;
            if (c.V1 != 0u) {
                a.WriteU32(c.S1 + 8u, c.V0);
            } else {
                a.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = 0u - c.V0;
                a.WriteU32(c.S1 + 8u, c.V0);
            }
            c.RA = 2149213828u;
            Random_rno1(c, m);
            // The second draw gives (r & 7) << 12 − 0x8000, a value from −0x8000 to −0x1000,
            // stored at +12.
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 << 12;
            c.V0 = c.V0 - c.S0;
            a.WriteU32(c.S1 + 12u, c.V0);
            // Setup falls through here, so the first per-frame update runs on the same call.
            L0: ;
            c.RA = 2149213852u;
            func_801AC7B8(c, m);
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.S0 = a.ReadU32(c.S1 + 124u);
            // Each frame adds 0x2000 to +12; starting from −0x8000 it reaches 0 after four frames.
            c.V0 = c.V0 + 8192u;
            a.WriteU32(c.S1 + 12u, c.V0);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.S1 + 2u);
            a.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.S1 + 6u);
            a.WriteU16(c.V1 + 10u, (ushort)c.V0);
            // The u16 at +26 of the pointed structure moves by +16 per frame when +20 is nonzero,
            // otherwise by −16.
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u) {
                c.V1 = a.ReadU32(c.S0);
                c.V0 = a.ReadU16(c.V1 + 26u);
                c.V0 = c.V0 + 16u;
            } else {
                c.V1 = a.ReadU32(c.S0);
                c.V0 = a.ReadU16(c.V1 + 26u);
                c.V0 = c.V0 - 16u;
            }
            a.WriteU16(c.V1 + 26u, (ushort)c.V0);
            c.A0 = c.S0;
            c.RA = 2149213968u;
            RNO1_UnkPrimHelper(c, m);
            // The probe gets the sign-extended +2 value in A0, the +6 value plus 8 (sign-extended
            // to 16 bits) in A1, A3 = 0, and SP+16 as the place for its result word.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A1 = a.ReadU16(c.S1 + 6u);
            c.A0 = (uint)((short)a.ReadU16(c.S1 + 2u));
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 8u;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149214008u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            // With bit 0 of that word clear, the entity stays alive until the next call.
            if (c.V0 == 0u) {
                goto L2;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1667u;
            c.RA = 2149214048u;
            // On a hit, a call through the table gets A0 = 1667, then a new entity is sought
            // between a start address and one 6016 bytes past it.
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149214064u;
            RNO1_AllocEntity(c, m);
            c.S0 = c.V0;
            // A zero result means no entity was found; the spawn is skipped, but this entity is
            // still destroyed.
            if (c.S0 == 0u) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.RA = 2149214084u;
                RNO1_CreateEntityFromCurrentEntity(c, m);
                // The new entity copies this one with A0 = 2, and its +48 parameter is then
                // cleared.
                a.WriteU16(c.S0 + 48u, (ushort)0);
            }
            L1: ;
            c.A0 = c.S1;
            c.RA = 2149214096u;
            DestroyEntity_rno1(c, m);
            L2: ;
            c.RA = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
        }
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A67A8(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    c.V0 = 2147942400u;
    // The global holds a pointer; it is replaced by the word that pointer addresses, and the draw
    // and display environments below are read from the new value.
    c.V0 = a.ReadU32(c.V0 - 15492u);
    c.SP = c.SP - 24u;
    a.WriteU32((c.SP + 16u), c.RA);
    c.V0 = a.ReadU32(c.V0);
    c.At = 2147942400u;
    a.WriteU32(c.At - 15492u, c.V0);
    c.RA = 2149214156u;
    // Prints with whatever A0 the caller passed.
    SoTN_main.FntPrint(c, m);
    c.V0 = 2149253120u;
    c.V0 = a.ReadU32(c.V0 + 29732u);
    // A counter goes up once per call, and the extra line is printed only when bit 2 of its old
    // value is set: values 4–7 print and 0–3 do not, so the line shows on four calls of every
    // eight.
    c.V1 = c.V0 + 1u;
    c.V0 = c.V0 & 4u;
    c.At = 2149253120u;
    a.WriteU32(c.At + 29732u, c.V1);
    if (c.V0 != 0u) {
        c.A0 = 2149187584u;
        c.A0 = c.A0 + 23496u;
        c.RA = 2149214208u;
        SoTN_main.FntPrint(c, m);
    }
    c.A0 = 0u;
    c.RA = 2149214216u;
    // DrawSync(0) waits for pending drawing before VSync(0) waits for vertical blank, and only
    // then are the new environments put in place.
    SoTN_main.DrawSync(c, m);
    c.A0 = 0u;
    c.RA = 2149214224u;
    SoTN_main.VSync(c, m);
    c.A0 = 2147942400u;
    c.A0 = a.ReadU32(c.A0 - 15492u);
    c.A0 = c.A0 + 4u;
    c.RA = 2149214240u;
    SoTN_main.PutDrawEnv(c, m);
    c.A0 = 2147942400u;
    c.A0 = a.ReadU32(c.A0 - 15492u);
    c.A0 = c.A0 + 96u;
    c.RA = 2149214256u;
    SoTN_main.PutDispEnv(c, m);
    // FntFlush(-1) draws the text gathered by the FntPrint calls above.
    c.A0 = 4294967295u;
    c.RA = 2149214264u;
    SoTN_main.FntFlush(c, m);
    c.RA = a.ReadU32((c.SP + 16u));
    c.SP = c.SP + 24u;
    return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A6848_rno1(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
    c.SP = c.SP - 24u;
    a.WriteU32((c.SP + 16u), c.S0);
    // The argument is kept in S0 so that it is passed again to every frame call after PadRead.
    c.S0 = c.A0;
    a.WriteU32((c.SP + 20u), c.RA);
    // The first loop draws frames while PadRead reports any input, which waits for release; the
    // second draws frames until input appears. The routine returns only after a release and then a
    // new press.
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = 0u;
        c.RA = 2149214304u;
        SoTN_main.PadRead(c, m);
        if (c.V0 == 0u) {
            break;
        }
        c.A0 = c.S0;
        c.RA = 2149214320u;
        func_801A67A8(c, m);
    }
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = 0u;
        c.RA = 2149214336u;
        SoTN_main.PadRead(c, m);
        if (c.V0 != 0u) {
            break;
        }
        c.A0 = c.S0;
        c.RA = 2149214352u;
        func_801A67A8(c, m);
    }
    c.RA = a.ReadU32((c.SP + 20u));
    c.S0 = a.ReadU32((c.SP + 16u));
    c.SP = c.SP + 24u;
    return;
}

    }
}
