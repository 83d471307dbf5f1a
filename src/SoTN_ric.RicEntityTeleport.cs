/*
 * Advances one entity per call through a table-driven sequence of states, then draws its linked
 * primitives. RicEntityTeleport reads the state halfword at offset 44 and looks up a handler
 * address in a 24-entry word table. It switches on that address. One group of cases drives the
 * entity passed in A0 (kept in S2) through counters and fades held at offsets 124 to 144. A second
 * group updates the entity in S1 and finishes in UpdateTeleportParticle. The two methods share
 * data only through CpuContext registers, stack slots and fixed global addresses, so FP and S5
 * (set before the switch) and S3 and S4 are inputs to the particle update.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_ric {
    /// <summary>
    /// Builds a 72-byte frame and saves the callee-saved registers it uses. For the rest of the
    /// method S2 is the entity pointer, FP holds mode bits from the entity flags, and S5 chooses
    /// how the first two list nodes are flagged when drawing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void RicEntityTeleport(CpuContext c, IMemory m) { var mem = (PSMemory)m; c.SP = c.SP - 72;
mem.WriteU32(c.SP + 40, c.S2);
c.S2 = c.A0;
c.A0 = 2148859904;
c.A0 = c.A0 + 27176;
mem.WriteU32(c.SP + 68, c.RA);
mem.WriteU32(c.SP + 64, c.FP);
mem.WriteU32(c.SP + 60, c.S7);
mem.WriteU32(c.SP + 56, c.S6);
mem.WriteU32(c.SP + 52, c.S5);
mem.WriteU32(c.SP + 48, c.S4);
mem.WriteU32(c.SP + 44, c.S3);
mem.WriteU32(c.SP + 36, c.S1);
mem.WriteU32(c.SP + 32, c.S0);
mem.WriteU32(c.SP + 24, 0);
c.V0 = mem.ReadU16(c.S2 + 48);
c.A1 = 2147942400;
c.A1 = mem.ReadU32(c.A1 + 12092);
// Keeps bits 9 to 15 of the halfword at offset 48. Later code compares this value with 0, 512 and
// 1024 in one case, and UpdateTeleportParticle compares it with 0 and 8.
c.FP = c.V0 & 65024;
c.RA = 2148950192;
// Calls FntPrint with the address built in A0 and the word read into A1. Its result is not used
// here.
SoTN_main.FntPrint(c, m);
c.V1 = mem.ReadU16(c.S2 + 44);
// The state is an unsigned halfword, so only values of 24 or more fail this test. Those values
// skip the switch and go straight to drawing with S5 = 0.
c.V0 = (uint)((int)c.V1 < 24 ? 1 : 0);
var skipDraw = false;
if (c.V0 == 0) {
    c.S5 = 0;
} else {
c.S5 = 0;
// state × 4 indexes the word table. The loaded entry becomes the switch key, and any entry that
// matches no case is called through Dispatcher instead.
c.V0 = c.V1 << 2;
c.At = 2148859904;
c.At = c.At + c.V0;
c.V0 = mem.ReadU32(c.At + 27200);
switch (c.V0) {
    // First state. Calls a function pointer with A0 = 4 and A1 = 36, then sign-extends the low 16
    // bits of the result. A result of -1 is stored at offset 100 and drawing is skipped. The state
    // is left unchanged in that case, so this step runs again next call.
    case 2148950240:
        c.A0 = 4;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 36;
        c.RA = 2148950264;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = uint.MaxValue;
        if (c.V0 == c.V1) {
            mem.WriteU32(c.S2 + 100, c.V0);
            skipDraw = true;
            break;
        }
        mem.WriteU32(c.S2 + 100, c.V0);
        c.A2 = 0;
        c.T2 = 192;
        c.T1 = 240;
        c.T0 = 1;
        c.A3 = 509;
        c.A1 = 57;
        c.A0 = 0;
        // Turns the index at offset 100 into a byte offset of 52 × index: (v×3)×4 + v = 13v, then
        // ×4. For example, index 2 gives 104. S1 then points at that record, and each node's first
        // word is read as the next node.
        c.V1 = mem.ReadU32(c.S2 + 100);
        c.V0 = 209780736;
        mem.WriteU32(c.S2 + 52, c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S1 = c.V0 + c.V1;
        // Sets up the first two nodes. Their halfword at +8 gets 0 and then 192, because A0 grows
        // by 192 after the first pass. They also get shared colour-like bytes and the values at 38
        // and 50.
        do {
            Interrupts.Poll(c, m);
            mem.WriteU16(c.S1 + 8, (ushort)c.A0);
            c.A2 = c.A2 + 1;
            c.V0 = (uint)((int)c.A2 < 2 ? 1 : 0);
            mem.WriteU8(c.S1 + 5, (byte)0);
            mem.WriteU8(c.S1 + 6, (byte)0);
            mem.WriteU8(c.S1 + 4, (byte)0);
            mem.WriteU16(c.S1 + 10, (ushort)0);
            mem.WriteU8(c.S1 + 12, (byte)c.T2);
            mem.WriteU8(c.S1 + 13, (byte)c.T1);
            mem.WriteU8(c.S1 + 7, (byte)c.T0);
            mem.WriteU16(c.S1 + 38, (ushort)c.A3);
            mem.WriteU16(c.S1 + 50, (ushort)c.A1);
            c.S1 = mem.ReadU32(c.S1);
            if (c.V0 == 0) { break; }
            c.A0 = c.A0 + 192;
        } while (true);
        c.A0 = c.A0 + 192;
        c.A2 = 0;
        c.A1 = 3;
        c.A0 = 504;
        c.V1 = 49;
        // The next two nodes get only byte 7 = 3, halfword 38 = 504 and halfword 50 = 49.
        do {
            Interrupts.Poll(c, m);
            c.A2 = c.A2 + 1;
            c.V0 = (uint)((int)c.A2 < 2 ? 1 : 0);
            mem.WriteU8(c.S1 + 7, (byte)c.A1);
            mem.WriteU16(c.S1 + 38, (ushort)c.A0);
            mem.WriteU16(c.S1 + 50, (ushort)c.V1);
            c.S1 = mem.ReadU32(c.S1);
            if (c.V0 == 0) { break; }
        } while (true);
        c.A2 = c.A2 + 1;
        c.S0 = 0;
        // S0 steps from 0 to 124 in steps of 4, giving 32 iterations over the next 32 nodes. Each
        // pass stores a random pair in a halfword table at base+20480 (first value) and base+20482
        // (second value), with a 4-byte stride.
        do {
            Interrupts.Poll(c, m);
            c.RA = 2148950476;
            SoTN_main.rand(c, m);
            // High-word multiply sequence. The code forms a quotient from HI plus the random
            // value, shifted right 4 and corrected by the sign. It then subtracts 28 × that
            // quotient from the random value, and adds the result to the signed global halfword at
            // 13274 minus 14.
            c.V1 = 2454257664;
            c.V1 = c.V1 | 9363;
            var product = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)(product);
            c.HI = (uint)(product >> 32);
            c.A0 = (uint)((int)c.V0 >> 31);
            c.V1 = c.HI;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 4);
            c.V1 = c.V1 - c.A0;
            c.A0 = c.V1 << 3;
            c.A0 = c.A0 - c.V1;
            c.A0 = c.A0 << 2;
            c.V1 = 2147942400;
            c.V1 = (uint)unchecked((short)mem.ReadU16(c.V1 + 13274));
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 + c.V0;
            c.S4 = c.V1 - 14;
            c.RA = 2148950544;
            // Second value is 224 - (rand & 63), so it lies in 161..224.
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 63;
            c.V1 = 224;
            c.S3 = c.V1 - c.V0;
            c.V0 = 442;
            c.At = 2148990976;
            c.At = c.At + c.S0;
            mem.WriteU16(c.At + 20480, (ushort)c.S4);
            c.At = 2148990976;
            c.At = c.At + c.S0;
            mem.WriteU16(c.At + 20482, (ushort)c.S3);
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = 26;
            mem.WriteU16(c.S1 + 26, (ushort)c.V0);
            mem.WriteU8(c.S1 + 6, (byte)0);
            mem.WriteU8(c.S1 + 18, (byte)0);
            mem.WriteU8(c.S1 + 5, (byte)0);
            c.RA = 2148950612;
            SoTN_main.rand(c, m);
            c.S0 = c.S0 + 4;
            c.V0 = c.V0 & 31;
            c.V0 = c.V0 + 1;
            mem.WriteU8(c.S1 + 17, (byte)c.V0);
            c.V0 = 496;
            mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = 8;
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V0 = (uint)((int)c.S0 < 128 ? 1 : 0);
            mem.WriteU8(c.S1 + 29, (byte)0);
            c.S1 = mem.ReadU32(c.S1);
            if (c.V0 == 0) { break; }
            c.V1 = 16;
        } while (true);
        c.V1 = 16;
        // Offsets 124, 128 and 136 get their starting values 0, 16 and 128. Bit 8 (value 256) of
        // the flags at 48 then chooses between two start paths.
        c.V0 = mem.ReadU16(c.S2 + 48);
        c.A0 = 128;
        mem.WriteU32(c.S2 + 124, 0);
        mem.WriteU32(c.S2 + 128, c.V1);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0) {
            mem.WriteU32(c.S2 + 136, c.A0);
        } else {
            // Flag set: skips the growth steps. It sets S5 = 1, offset 128 = 256, 144 = 255 and
            // 124 = 16, jumps the state to 20, and makes one call through the pointer slot with A0
            // = 2235.
            mem.WriteU32(c.S2 + 136, c.A0);
            c.S5 = 1;
            c.V0 = 256;
            mem.WriteU32(c.S2 + 128, c.V0);
            c.V0 = 255;
            mem.WriteU32(c.S2 + 144, c.V0);
            c.V0 = 20;
            mem.WriteU32(c.S2 + 124, c.V1);
            mem.WriteU32(c.S2 + 136, c.A0);
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 2235;
            c.RA = 2148950748;
            Dispatcher.Call(c, m, c.V0);
            break;
        }
        // Flag clear: state becomes 1, 124 = 1 and 144 = 0. It then makes two calls through the
        // same pointer slot with A0 = 1589 and then 2234. The pointer is read again before each
        // call.
        c.V0 = 1;
        mem.WriteU32(c.S2 + 124, c.V0);
        c.V0 = 1;
        c.S0 = 2147745792;
        c.S0 = c.S0 - 14372;
        mem.WriteU32(c.S2 + 144, 0);
        mem.WriteU32(c.S2 + 128, c.V1);
        mem.WriteU32(c.S2 + 136, c.A0);
        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.A0 = 1589;
        c.RA = 2148950808;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.A0 = 2234;
        c.RA = 2148950824;
        Dispatcher.Call(c, m, c.V0);
        break;
    // Grows offset 128 by 32 per call and advances the state once the value reaches 257 or more.
    // Starting from 16, the eighth call gives 272 and advances; the seventh gives only 240.
    case 2148950832:
        c.V0 = mem.ReadU32(c.S2 + 128);
        c.V0 = c.V0 + 32;
        mem.WriteU32(c.S2 + 128, c.V0);
        c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
        if (c.V0 != 0) { break; }
        c.V0 = mem.ReadU16(c.S2 + 44);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
        break;
    // Counts offset 124 up to 16, then clamps it to 16. On reaching 16 it loads a 128-call
    // countdown into 132 and advances. Starting from 1, this takes 15 calls.
    case 2148950872:
        c.V0 = mem.ReadU32(c.S2 + 124);
        c.V0 = c.V0 + 1;
        mem.WriteU32(c.S2 + 124, c.V0);
        c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = 16;
            break;
        }
        c.V0 = 16;
        mem.WriteU32(c.S2 + 124, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 44);
        c.V1 = 128;
        mem.WriteU32(c.S2 + 132, c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
        break;
    // Sets the stack flag so the drawing pass animates particles during this state. It raises
    // offset 136 by 4 per call, capped at 256. It also counts 132 down, and at zero writes 33037
    // to a global halfword and advances.
    case 2148950920:
        c.V0 = mem.ReadU32(c.S2 + 136);
        c.T3 = 1;
        mem.WriteU32(c.SP + 24, c.T3);
        c.V0 = c.V0 + 4;
        mem.WriteU32(c.S2 + 136, c.V0);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = 256;
        } else {
            c.V0 = 256;
            mem.WriteU32(c.S2 + 136, c.V0);
        }
        c.V0 = mem.ReadU32(c.S2 + 132);
        c.V0 = c.V0 - 1;
        if (c.V0 != 0) {
            mem.WriteU32(c.S2 + 132, c.V0);
            break;
        }
        mem.WriteU32(c.S2 + 132, c.V0);
        c.V0 = 33037;
        c.At = 2147942400;
        mem.WriteU16(c.At + 13294, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 44);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
        break;
    // Calls func_80166024 each time, then counts offset 124 down. A result of zero or below is
    // replaced by 0 and the state advances. From 16, this takes 16 calls.
    case 2148951000:
        c.RA = 2148951008;
        func_80166024(c, m);
        c.V0 = mem.ReadU32(c.S2 + 124);
        c.V0 = c.V0 - 1;
        if ((int)c.V0 > 0) {
            mem.WriteU32(c.S2 + 124, c.V0);
            break;
        }
        mem.WriteU32(c.S2 + 124, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 44);
        mem.WriteU32(c.S2 + 124, 0);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
        break;
    // Raises offset 144 by 4 per call. Once it reaches 256 it is clamped to 255, 132 is set to 32
    // and the state advances. From 0, this takes 64 calls.
    case 2148951040:
        c.S5 = 1;
        c.RA = 2148951048;
        func_80166024(c, m);
        c.V0 = mem.ReadU32(c.S2 + 144);
        c.V0 = c.V0 + 4;
        mem.WriteU32(c.S2 + 144, c.V0);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = 255;
            break;
        }
        c.V0 = 255;
        mem.WriteU32(c.S2 + 144, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 44);
        c.V1 = 32;
        mem.WriteU32(c.S2 + 132, c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
        break;
    // When the 132 countdown ends, 144 is cleared. A global word then gets 6 if FP is 0, 4 if FP
    // is 512, or 5 if FP is 1024. Any other FP leaves that word untouched, and at most one of the
    // three writes happens.
    case 2148951096:
        c.S5 = 1;
        c.RA = 2148951104;
        func_80166024(c, m);
        c.V0 = mem.ReadU32(c.S2 + 132);
        c.V0 = c.V0 - 1;
        if (c.V0 != 0) {
            mem.WriteU32(c.S2 + 132, c.V0);
            break;
        }
        mem.WriteU32(c.S2 + 132, c.V0);
        if (c.FP != 0) {
            mem.WriteU32(c.S2 + 144, 0);
        } else {
            mem.WriteU32(c.S2 + 144, 0);
            c.V0 = 6;
            c.At = 2148073472;
            mem.WriteU32(c.At + 31896, c.V0);
        }
        c.V0 = 512;
        if (c.FP != c.V0) {
            c.V0 = 1024;
        } else {
            c.V0 = 1024;
            c.V0 = 4;
            c.At = 2148073472;
            mem.WriteU32(c.At + 31896, c.V0);
            c.V0 = 1024;
        }
        if (c.FP != c.V0) {
            c.V0 = 5;
            break;
        }
        c.V0 = 5;
        c.At = 2148073472;
        mem.WriteU32(c.At + 31896, c.V0);
        break;
    // Single-call state: sets 144 to 255, loads 32 into 132 and advances.
    case 2148951196:
        c.S5 = 1;
        c.V0 = 255;
        mem.WriteU32(c.S2 + 144, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 44);
        c.V1 = 32;
        mem.WriteU32(c.S2 + 132, c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
        break;
    // Waits until the 132 countdown reaches zero, then advances. S5 = 1 makes the draw pass clear
    // bit 8 on the first two nodes.
    case 2148951224:
        c.V0 = mem.ReadU32(c.S2 + 132);
        c.S5 = 1;
        c.V0 = c.V0 - 1;
        if (c.V0 != 0) {
            mem.WriteU32(c.S2 + 132, c.V0);
            break;
        }
        mem.WriteU32(c.S2 + 132, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 44);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
        break;
    // Lowers 144 by 4 per call and advances once the result is zero or below, clearing it to 0.
    // From 255, the 64th call reaches -1 and advances.
    case 2148951256:
        c.V0 = mem.ReadU32(c.S2 + 144);
        c.S5 = 1;
        c.V0 = c.V0 - 4;
        if ((int)c.V0 > 0) {
            mem.WriteU32(c.S2 + 144, c.V0);
            break;
        }
        mem.WriteU32(c.S2 + 144, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 44);
        mem.WriteU32(c.S2 + 144, 0);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 44, (ushort)c.V0);
        break;
    case 2148951296:
        c.V0 = mem.ReadU32(c.S2 + 124);
        c.V0 = c.V0 - 1;
        mem.WriteU32(c.S2 + 124, c.V0);
        c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
        if (c.V0 == 0) {
            c.V1 = 4;
        } else {
            c.V1 = 4;
            c.V0 = mem.ReadU16(c.S2 + 44);
            mem.WriteU32(c.S2 + 124, 0);
            mem.WriteU32(c.S2 + 132, c.V1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            c.V1 = 2147745792;
            c.V1 = mem.ReadU32(c.V1 - 14372);
            c.V0 = 1;
            c.At = 2147942400;
            mem.WriteU32(c.At + 12092, c.V0);
            c.A0 = 1590;
            c.RA = 2148951372;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S2;
            c.RA = 2148951380;
            DestroyEntity_ric(c, m);
            skipDraw = true;
        }
        break;
    // Does nothing and falls through to drawing.
    case 2148951388:
        break;
    // From here the cases work on the entity in S1 and end in UpdateTeleportParticle; they return
    // without the draw section. The angle (rand & 1023) - 512 lies in -512..511. Each velocity is
    // the trig result × 128 (<<11 then >>4); for example, 100 gives 12800. The y component is
    // negated.
    case 2148954432:
        c.RA = 2148954440;
        SoTN_main.rand(c, m);
        c.S0 = c.V0 & 1023;
        c.S0 = c.S0 - 512;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2148954464;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        c.V0 = c.V0 << 11;
        c.V0 = (uint)((int)c.V0 >> 4);
        mem.WriteU32(c.S1 + 8, c.V0);
        c.RA = 2148954484;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 11;
        c.V0 = 0u - c.V0;
        c.V0 = (uint)((int)c.V0 >> 4);
        mem.WriteU32(c.S1 + 12, c.V0);
        UpdateTeleportParticle(c, m);
        return;
    // OR-ing with 4294966272 sets every bit above bit 9, giving an angle of -1024..-1. The y
    // velocity is shifted right by only 3, so it is twice the x scale. Halfword 140, later used as
    // the clamp radius, is set to 1536.
    case 2148954504:
        c.RA = 2148954512;
        SoTN_main.rand(c, m);
        c.V1 = 4294966272;
        c.S0 = c.V0 | c.V1;
        c.A0 = c.S0;
        c.RA = 2148954528;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        c.V0 = c.V0 << 11;
        c.V0 = (uint)((int)c.V0 >> 4);
        mem.WriteU32(c.S1 + 8, c.V0);
        c.RA = 2148954548;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 11;
        c.V0 = 0u - c.V0;
        c.V0 = (uint)((int)c.V0 >> 3);
        mem.WriteU32(c.S1 + 12, c.V0);
        c.V0 = 1536;
        mem.WriteU16(c.S1 + 140, (ushort)c.V0);
        UpdateTeleportParticle(c, m);
        return;
    // Radius 960. The x velocity is set to -524288 only when the global halfword at 13354 equals
    // 1; otherwise the stored velocity is kept.
    case 2148954576:
        c.V0 = 960;
        mem.WriteU16(c.S1 + 140, (ushort)c.V0);
        c.V1 = 2147942400;
        c.V1 = (uint)unchecked((short)mem.ReadU16(c.V1 + 13354));
        c.V0 = 1;
        if (c.V1 != c.V0) {
            c.V0 = 4294443008;
        } else {
            c.V0 = 4294443008;
            mem.WriteU32(c.S1 + 8, c.V0);
        }
        UpdateTeleportParticle(c, m);
        return;
    // Radius grows by 192 per call and wraps as a halfword. If bit 23 of the flags at 52 is set,
    // it calls the pointer slot with the index at offset 100 in A0. It then clears only bit 23,
    // using the mask 4286513152 | 65535.
    case 2148954612:
        c.V0 = mem.ReadU16(c.S1 + 140);
        c.V0 = c.V0 + 192;
        mem.WriteU16(c.S1 + 140, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V1 = 8388608;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0) {
            c.A0 = mem.ReadU32(c.S1 + 100);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14412);
            c.RA = 2148954672;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 4286513152;
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V1 = c.V1 | 65535;
            c.V0 = c.V0 & c.V1;
            mem.WriteU32(c.S1 + 52, c.V0);
        }
        UpdateTeleportParticle(c, m);
        return;
    // Reads the low halfword of the stack slot at 64. When it is nonzero and the global at 13354
    // equals the table halfword at index FP, it calls RicCreateEntFactoryFromEntity with this
    // entity and A1 = 20.
    case 2148954696:
        c.T0 = mem.ReadU16(c.SP + 64);
        if (c.T0 == 0) {
            c.V0 = c.FP << 1;
            c.A0 = c.FP;
        } else {
            c.V0 = c.FP << 1;
            c.V1 = 2147942400;
            c.V1 = (uint)unchecked((short)mem.ReadU16(c.V1 + 13354));
            c.At = 2148859904;
            c.At = c.At + c.V0;
            c.V0 = (uint)unchecked((short)mem.ReadU16(c.At + 23672));
            if (c.V1 != c.V0) {
                c.A0 = c.FP;
            } else {
                c.A0 = c.FP;
                c.A0 = c.S1;
                c.A1 = 20;
                c.A2 = 0;
                c.RA = 2148954760;
                RicCreateEntFactoryFromEntity(c, m);
                c.A0 = c.FP;
            }
        }
        c.A1 = 2147942400;
        c.A1 = c.A1 + 13354;
        c.V1 = (uint)unchecked((short)mem.ReadU16(c.A1));
        c.V0 = 16;
        c.V0 = c.V0 - c.V1;
        // Sets the radius to 1536 only when FP equals 16 minus the global value.
        if (c.A0 != c.V0) {
            c.V0 = 1536;
        } else {
            c.V0 = 1536;
            mem.WriteU16(c.S1 + 140, (ushort)c.V0);
        }
        // Chooses halfword 22 from the global value g: g ≥ 15 or g = 0 gives 33080, and 11..14
        // gives 33084. Other values pick a table entry at index g minus 3 × a high-word quotient,
        // doubled for the halfword stride.
        c.V1 = mem.ReadU16(c.A1);
        c.A1 = c.V1 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.V0 = (uint)((int)c.A0 < 15 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 33080;
        } else {
            c.V0 = 33080;
            if (c.A0 != 0) {
                c.V0 = c.V1 - 11;
                c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 33084;
                } else {
                    c.V0 = 33084;
                    c.V0 = c.V1 - 13;
                    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 33084;
                    } else {
                        c.V0 = 33084;
                        c.V0 = 1431633920;
                        c.V0 = c.V0 | 21846;
                        var product = (long)(int)c.A0 * (int)c.V0;
                        c.LO = (uint)(product);
                        c.HI = (uint)(product >> 32);
                        c.V0 = (uint)((int)c.A1 >> 31);
                        c.V1 = c.HI;
                        c.V1 = c.V1 - c.V0;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.A0 - c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.At = 2148859904;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU16(c.At + 23664);
                    }
                }
            } else {
                c.V0 = c.V1 - 11;
                c.V0 = 33080;
            }
        }
        mem.WriteU16(c.S1 + 22, (ushort)c.V0);
        UpdateTeleportParticle(c, m);
        return;
    // Only runs the shared particle update.
    case 2148954932:
        UpdateTeleportParticle(c, m);
        return;
    // Hands control to the table address and returns, bypassing both the draw section and the
    // register restore below.
    default: Dispatcher.Call(c, m, c.V0); return; }
}
// Copies global halfwords 13274 and 13278 into offsets 2 and 6. It reloads the list head from the
// index at 100, and keeps the signed globals in S4 and S3 and offsets 124 and 128 in S6 and S7.
if (!skipDraw) {
    c.A1 = 2147942400;
    c.A1 = c.A1 + 13274;
    c.S6 = mem.ReadU32(c.S2 + 124);
    c.S7 = mem.ReadU32(c.S2 + 128);
    c.V0 = mem.ReadU16(c.A1);
    c.V1 = mem.ReadU32(c.S2 + 100);
    c.A2 = 0;
    mem.WriteU16(c.S2 + 2, (ushort)c.V0);
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936;
    c.V1 = c.V1 + 28652;
    c.A0 = 2147942400;
    c.A0 = mem.ReadU16(c.A0 + 13278);
    c.S1 = c.V0 + c.V1;
    mem.WriteU16(c.S2 + 6, (ushort)c.A0);
    c.S4 = (uint)unchecked((short)mem.ReadU16(c.A1));
    c.S3 = 2147942400;
    c.S3 = (uint)unchecked((short)mem.ReadU16(c.S3 + 13278));
    // First two nodes: bytes 4 to 6 get the low byte of offset 144. Bit 8 of halfword 50 is set
    // when S5 is 0; when S5 is 1 it is set and then cleared.
    do {
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8(c.S2 + 144);
        c.V1 = mem.ReadU16(c.S1 + 50);
        mem.WriteU8(c.S1 + 5, (byte)c.V0);
        mem.WriteU8(c.S1 + 6, (byte)c.V0);
        mem.WriteU8(c.S1 + 4, (byte)c.V0);
        c.V0 = c.V1 | 8;
        if (c.S5 == 0) {
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
        } else {
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V0 = c.V0 & 65527;
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
        }
        c.S1 = mem.ReadU32(c.S1);
        c.A2 = c.A2 + 1;
        c.V0 = (uint)((int)c.A2 < 2 ? 1 : 0);
        if (c.V0 == 0) { break; }
        c.V0 = c.S4 - c.S6;
    } while (true);
    // Next two nodes span S4 - S6 to S4 and S4 to S4 + S6. For example, S4 = 100 and S6 = 16 give
    // 84..100 and 100..116. Each is passed to func_80165DD8 with the word at 136, S3, S7 and FP in
    // the stack argument slot.
    c.V0 = c.S4 - c.S6;
    c.A0 = c.S1;
    c.A2 = c.S3;
    c.S0 = c.S4;
    mem.WriteU16(c.S1 + 44, (ushort)c.S0);
    mem.WriteU16(c.S1 + 20, (ushort)c.S0);
    mem.WriteU16(c.S1 + 32, (ushort)c.V0);
    mem.WriteU16(c.S1 + 8, (ushort)c.V0);
    mem.WriteU32(c.SP + 16, c.FP);
    c.A1 = mem.ReadU32(c.S2 + 136);
    c.A3 = c.S7;
    c.RA = 2148951580;
    func_80165DD8(c, m);
    c.V0 = c.S4 + c.S6;
    c.A2 = c.S3;
    c.S1 = mem.ReadU32(c.S1);
    c.A3 = c.S7;
    mem.WriteU16(c.S1 + 44, (ushort)c.S0);
    mem.WriteU16(c.S1 + 20, (ushort)c.S0);
    mem.WriteU16(c.S1 + 32, (ushort)c.V0);
    mem.WriteU16(c.S1 + 8, (ushort)c.V0);
    mem.WriteU32(c.SP + 16, c.FP);
    c.A1 = mem.ReadU32(c.S2 + 136);
    c.A0 = c.S1;
    c.RA = 2148951628;
    func_80165DD8(c, m);
    c.T3 = mem.ReadU32(c.SP + 24);
    c.S1 = mem.ReadU32(c.S1);
    if (c.T3 == 0) {
        c.S2 = 0;
        c.A2 = 0;
        do {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S1 + 50);
            c.A2 = c.A2 + 1;
            c.V0 = c.V0 | 8;
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V0 = (uint)((int)c.A2 < 32 ? 1 : 0);
        } while (c.V0 != 0);
    } else {
        // S0 walks the second-value halfwords from base+20482 up to base+20610, which is 32
        // entries of 4 bytes. S2, no longer needed as the entity pointer, indexes the matching
        // first values.
        c.S2 = 0;
        c.S0 = 2148990976;
        c.S0 = c.S0 + 20482;
        do {
            Interrupts.Poll(c, m);
            // Byte 5 is a per-node phase. In phase 0 it counts byte 17 down and moves to phase 1
            // when that byte reaches zero. Phase 2 and above are left alone.
            c.V1 = mem.ReadU8(c.S1 + 5);
            if (c.V1 == 0) {
                c.V0 = 1;
                c.V0 = mem.ReadU8(c.S1 + 17);
                c.V0 = c.V0 - 1;
                mem.WriteU8(c.S1 + 17, (byte)c.V0);
                c.V0 = c.V0 & 255;
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU8(c.S1 + 5);
                    c.V0 = c.V0 + 1;
                    mem.WriteU8(c.S1 + 5, (byte)c.V0);
                }
            } else {
                c.V0 = 1;
                // Phase 1 calls func_8015FDB0 with the node and the stored pair, then lowers the
                // stored second value by 16. A non-negative result clears bit 8. A negative result
                // sets bit 8 and moves the node to phase 2.
                if (c.V1 == c.V0) {
                    c.At = 2148990976;
                    c.At = c.At + c.S2;
                    c.A1 = (uint)unchecked((short)mem.ReadU16(c.At + 20480));
                    c.A2 = (uint)unchecked((short)mem.ReadU16(c.S0));
                    c.A0 = c.S1;
                    c.RA = 2148951756;
                    func_8015FDB0(c, m);
                    c.V1 = mem.ReadU16(c.S0);
                    c.V1 = c.V1 - 16;
                    if ((int)c.V0 >= 0) {
                        mem.WriteU16(c.S0, (ushort)c.V1);
                        c.V0 = mem.ReadU16(c.S1 + 50);
                        c.V0 = c.V0 & 65527;
                        mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                    } else {
                        mem.WriteU16(c.S0, (ushort)c.V1);
                        c.V1 = mem.ReadU8(c.S1 + 5);
                        c.V0 = mem.ReadU16(c.S1 + 50);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 | 8;
                        mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                        mem.WriteU8(c.S1 + 5, (byte)c.V1);
                    }
                }
            }
            c.S1 = mem.ReadU32(c.S1);
            c.S0 = c.S0 + 4;
            c.V0 = 2148990976;
            c.V0 = c.V0 + 20610;
            c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0) { break; }
            c.S2 = c.S2 + 4;
        } while (true);
        c.S2 = c.S2 + 4;
    }
}
    // Restores the registers saved at the top and releases the 72-byte frame.
    c.RA = mem.ReadU32(c.SP + 68);
    c.FP = mem.ReadU32(c.SP + 64);
    c.S7 = mem.ReadU32(c.SP + 60);
    c.S6 = mem.ReadU32(c.SP + 56);
    c.S5 = mem.ReadU32(c.SP + 52);
    c.S4 = mem.ReadU32(c.SP + 48);
    c.S3 = mem.ReadU32(c.SP + 44);
    c.S2 = mem.ReadU32(c.SP + 40);
    c.S1 = mem.ReadU32(c.SP + 36);
    c.S0 = mem.ReadU32(c.SP + 32);
    c.SP = c.SP + 72;
    return;
}

    /// <summary>
    /// Does not adjust SP. It uses SP+56 as scratch and at the end restores registers from SP+108
    /// to SP+132, so it depends on the stack layout in place when it is reached. S1 is the entity;
    /// S3 and S5 are the centre point, and FP is the mode.
    /// </summary>
    private static void UpdateTeleportParticle(CpuContext c, IMemory m) { var mem = (PSMemory)m;
c.V0 = 2147942400;
c.V0 = mem.ReadU16(c.V0 + 13292);
// A zero global halfword at 13292 mirrors the x velocity before use.
if (c.V0 == 0) {
    c.V0 = mem.ReadU32(c.S1 + 8);
    c.V0 = 0u - c.V0;
    mem.WriteU32(c.S1 + 8, c.V0);
}
// Halves both velocities, rounding toward zero by adding the sign bit before the arithmetic shift.
// For example, -5 becomes -2, where a plain shift would give -3.
c.V0 = mem.ReadU32(c.S1 + 8);
c.V1 = c.V0 >> 31;
c.V0 = c.V0 + c.V1;
c.V1 = mem.ReadU32(c.S1 + 12);
c.V0 = (uint)((int)c.V0 >> 1);
mem.WriteU32(c.S1 + 8, c.V0);
c.V0 = c.V1 >> 31;
c.V1 = c.V1 + c.V0;
c.V1 = (uint)((int)c.V1 >> 1);
mem.WriteU32(c.S1 + 12, c.V1);
c.A2 = mem.ReadU16(c.S1 + 140);
c.S6 = mem.ReadU32(c.S1);
c.T0 = mem.ReadU32(c.S1 + 4);
c.V0 = c.FP;
// Mode 0 snaps the position to the centre (S3, S5).
if (c.V0 == 0) {
    mem.WriteU32(c.SP + 56, c.T0);
    mem.WriteU32(c.S1, c.S3);
    mem.WriteU32(c.S1 + 4, c.S5);
} else {
    mem.WriteU32(c.SP + 56, c.T0);
    // Mode 8 and above sets the position to the midpoint, rounded toward zero, of coordinates
    // found 1504 and 1316 bytes before this entity.
    c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
    if (c.V0 == 0) {
        c.S0 = mem.ReadU32(c.S1 - 1504);
        c.A2 = mem.ReadU32(c.S1 - 1500);
        c.A3 = mem.ReadU32(c.S1 - 1316);
        c.S7 = mem.ReadU32(c.S1 - 1312);
        c.V0 = c.S0 + c.A3;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU32(c.S1, c.V0);
        c.V0 = c.A2 + c.S7;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU32(c.S1 + 4, c.V0);
    } else {
        // For modes 1 to 7, A3 and S7 are the movement since the values stored at 124 and 128 last
        // call. Outside state 1, the entity moves again by 3/4 of that step; for example, A3 = 8
        // adds 6.
        c.V0 = mem.ReadU32(c.S1 + 124);
        c.V1 = mem.ReadU32(c.S1 + 128);
        c.T0 = mem.ReadU32(c.SP + 56);
        c.A3 = c.S6 - c.V0;
        c.S7 = c.T0 - c.V1;
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = 1;
        if (c.V1 != c.V0) {
            c.V0 = c.A3 << 1;
            c.V0 = c.V0 + c.A3;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 3;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            c.V0 = c.V0 + c.S6;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = c.S7 << 1;
            c.V0 = c.V0 + c.S7;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 3;
            }
            c.V1 = mem.ReadU32(c.S1 + 4);
            c.V0 = (uint)((int)c.V0 >> 2);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S1 + 4, c.V0);
        } else {
            // In state 1 the full step is added again when the y velocity is at most 32767. A
            // further 15/16 step is added when it lies in 32768..81919, since the unsigned test is
            // on vy - 32768.
            c.V0 = c.A3 << 1;
            c.V1 = mem.ReadU32(c.S1 + 12);
            c.V0 = 32767;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                c.V1 = c.A3 + c.S6;
            } else {
                c.V1 = c.A3 + c.S6;
                c.V0 = mem.ReadU32(c.S1 + 4);
                mem.WriteU32(c.S1, c.V1);
                c.V0 = c.S7 + c.V0;
                mem.WriteU32(c.S1 + 4, c.V0);
            }
            c.V0 = mem.ReadU32(c.S1 + 12);
            c.V1 = 4294934528;
            c.V0 = c.V0 + c.V1;
            c.V1 = 49151;
            c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
            if (c.V1 != 0) {
                c.V0 = 65536;
            } else {
                c.V0 = 65536;
                c.V0 = c.A3 << 4;
                c.A0 = c.V0 - c.A3;
                if ((int)c.A0 >= 0) {
                    c.V0 = c.S7 << 4;
                } else {
                    c.V0 = c.S7 << 4;
                    c.A0 = c.A0 + 15;
                }
                c.A1 = c.V0 - c.S7;
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = (uint)((int)c.A0 >> 4);
                c.V0 = c.V0 + c.V1;
                if ((int)c.A1 >= 0) {
                    mem.WriteU32(c.S1, c.V0);
                } else {
                    mem.WriteU32(c.S1, c.V0);
                    c.A1 = c.A1 + 15;
                }
                c.V1 = mem.ReadU32(c.S1 + 4);
                c.V0 = (uint)((int)c.A1 >> 4);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S1 + 4, c.V0);
                c.V0 = 65536;
            }
            // When the y velocity is above 81919 (unsigned), 13/16 of the step is added: (A3×3)×4
            // + A3 = 13 × A3, then shifted right 4 with +15 rounding for negative values.
            c.V1 = mem.ReadU32(c.S1 + 12);
            c.V0 = c.V0 | 16383;
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.A3 << 1;
            } else {
                c.V0 = c.A3 << 1;
                c.V0 = c.V0 + c.A3;
                c.V0 = c.V0 << 2;
                c.A0 = c.V0 + c.A3;
                if ((int)c.A0 >= 0) {
                    c.V0 = c.S7 << 1;
                } else {
                    c.V0 = c.S7 << 1;
                    c.A0 = c.A0 + 15;
                }
                c.V0 = c.V0 + c.S7;
                c.V0 = c.V0 << 2;
                c.A1 = c.V0 + c.S7;
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = (uint)((int)c.A0 >> 4);
                c.V0 = c.V0 + c.V1;
                if ((int)c.A1 >= 0) {
                    mem.WriteU32(c.S1, c.V0);
                } else {
                    mem.WriteU32(c.S1, c.V0);
                    c.A1 = c.A1 + 15;
                }
                c.V1 = mem.ReadU32(c.S1 + 4);
                c.V0 = (uint)((int)c.A1 >> 4);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S1 + 4, c.V0);
            }
        }
        // Adds 2560 to the y velocity while it is at most 524287, so the fall speeds up until that
        // limit.
        c.V0 = 458752;
        c.V1 = mem.ReadU32(c.S1 + 12);
        c.V0 = c.V0 | 65535;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 + 2560;
            mem.WriteU32(c.S1 + 12, c.V0);
        }
        // After applying both velocities, compares the sum of (d × (d>>16))>>16 for dx and dy with
        // r²>>16. For r = 1536, r² is 2359296, so the limit is 36.
        c.V0 = c.A2 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        var radiusProduct = (long)(int)c.S2 * (int)c.S2;
        c.LO = (uint)(radiusProduct);
        c.HI = (uint)(radiusProduct >> 32);
        c.A0 = mem.ReadU32(c.S1 + 4);
        c.V0 = mem.ReadU32(c.S1 + 12);
        c.A0 = c.A0 + c.V0;
        c.A1 = c.LO;
        c.A2 = c.A0 - c.S5;
        c.V0 = (uint)((int)c.A2 >> 16);
        var yProduct = (long)(int)c.A2 * (int)c.V0;
        c.LO = (uint)(yProduct);
        c.HI = (uint)(yProduct >> 32);
        c.V1 = mem.ReadU32(c.S1 + 8);
        c.V0 = mem.ReadU32(c.S1);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S1, c.V0);
        c.V0 = mem.ReadU32(c.S1);
        c.V1 = c.LO;
        c.S0 = c.V0 - c.S3;
        c.V0 = (uint)((int)c.S0 >> 16);
        var xProduct = (long)(int)c.S0 * (int)c.V0;
        c.LO = (uint)(xProduct);
        c.HI = (uint)(xProduct >> 32);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.V1 + c.V0;
        c.A1 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
        // The y result is stored before any clamp. Past the limit, ratan2 of (-dy, dx) gives the
        // angle, and the position is set on the circle at S3 + (cos×r)>>4 and S5 - (sin×r)>>4.
        if (c.A1 == 0) {
            mem.WriteU32(c.S1 + 4, c.A0);
        } else {
            mem.WriteU32(c.S1 + 4, c.A0);
            c.A0 = 0u - c.A2;
            c.A1 = c.S0;
            c.RA = 2148955608;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2148955624;
            SoTN_main.rcos(c, m);
            var cosProduct = (long)(int)c.V0 * (int)c.S2;
            c.LO = (uint)(cosProduct);
            c.HI = (uint)(cosProduct >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.S0 = (uint)((int)c.V0 >> 4);
            c.RA = 2148955644;
            SoTN_main.rsin(c, m);
            var sinProduct = (long)(int)c.V0 * (int)c.S2;
            c.LO = (uint)(sinProduct);
            c.HI = (uint)(sinProduct >> 32);
            c.V0 = c.S3 + c.S0;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = c.LO;
            c.V0 = 0u - c.V0;
            c.A2 = (uint)((int)c.V0 >> 4);
            c.V0 = c.S5 + c.A2;
            mem.WriteU32(c.S1 + 4, c.V0);
        }
    }
}
// Stores the pre-move point at 124 and 128 for next call's movement, S7 at 160 and the new
// position at 152 and 156. Mode 0 also publishes S4 and the word at 136 to two globals.
mem.WriteU32(c.S1 + 124, c.S6);
c.T0 = mem.ReadU32(c.SP + 56);
c.V0 = mem.ReadU32(c.S1);
c.V1 = mem.ReadU32(c.S1 + 4);
mem.WriteU32(c.S1 + 128, c.T0);
mem.WriteU32(c.S1 + 160, c.S7);
mem.WriteU32(c.S1 + 152, c.V0);
if (c.FP != 0) {
    mem.WriteU32(c.S1 + 156, c.V1);
} else {
    mem.WriteU32(c.S1 + 156, c.V1);
    c.V0 = mem.ReadU32(c.S1 + 136);
    c.At = 2148990976;
    mem.WriteU32(c.At + 20608, c.S4);
    c.At = 2148990976;
    mem.WriteU32(c.At + 20612, c.V0);
}
// An index of -1 means no record. Otherwise, if bit 23 of the flags at 52 is set, the 52-byte
// record copies halfwords 2, 6, 126 and 130. Its halfword 38 becomes the global at 13308 plus 4
// when the global at 13352 is 4, and plus 2 otherwise.
c.A0 = mem.ReadU32(c.S1 + 100);
c.V0 = uint.MaxValue;
if (c.A0 == c.V0) {
    c.V1 = 8388608;
} else {
    c.V1 = 8388608;
    c.V0 = mem.ReadU32(c.S1 + 52);
    c.V0 = c.V0 & c.V1;
    if (c.V0 == 0) {
        c.V0 = c.A0 << 1;
    } else {
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.A0 = mem.ReadU16(c.S1 + 2);
        c.A1 = c.V0 + c.V1;
        mem.WriteU16(c.A1 + 8, (ushort)c.A0);
        c.V0 = mem.ReadU16(c.S1 + 6);
        mem.WriteU16(c.A1 + 10, (ushort)c.V0);
        c.V0 = (uint)unchecked((short)mem.ReadU16(c.S1 + 126));
        mem.WriteU16(c.A1 + 20, (ushort)c.V0);
        c.V0 = (uint)unchecked((short)mem.ReadU16(c.S1 + 130));
        mem.WriteU16(c.A1 + 22, (ushort)c.V0);
        c.V1 = 2147942400;
        c.V1 = mem.ReadU16(c.V1 + 13352);
        c.V0 = 4;
        if (c.V1 == c.V0) {
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 13308);
            c.V0 = c.V0 + 4;
        } else {
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 13308);
            c.V0 = c.V0 + 2;
        }
        mem.WriteU16(c.A1 + 38, (ushort)c.V0);
    }
}
// When the stack halfword at 64 is nonzero, halfword 22 becomes 33120. Any FP except 7 also gets
// an oscillating byte at 108: a word read through the pointer slot, shifted right 2 and masked to
// 0..7, plus a table entry. That sum x becomes (x<<25)>>16, which is 512 × x; for example, 3 gives
// 1536.
c.T0 = mem.ReadU16(c.SP + 64);
if (c.T0 == 0) {
    c.V1 = c.FP;
} else {
    c.V1 = c.FP;
    c.V0 = 7;
    if (c.V1 == c.V0) {
        c.V0 = c.V1 << 1;
    } else {
        c.V0 = c.V1 << 1;
        c.A0 = 2147745792;
        c.A0 = mem.ReadU32(c.A0 - 14140);
        c.At = 2148859904;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU16(c.At + 23704);
        c.A0 = c.A0 >> 2;
        c.A0 = c.A0 & 7;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 25;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2148955968;
        SoTN_main.rsin(c, m);
        // The rsin result, shifted right 6 and less 128, is stored as a byte. Byte 24 is set to 48
        // and bit 3 of byte 25 is set.
        c.V0 = (uint)((int)c.V0 >> 6);
        c.V0 = c.V0 - 128;
        mem.WriteU8(c.S1 + 108, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 25);
        c.V1 = 48;
        mem.WriteU8(c.S1 + 24, (byte)c.V1);
        c.V0 = c.V0 | 8;
        mem.WriteU8(c.S1 + 25, (byte)c.V0);
    }
    c.V0 = 33120;
    mem.WriteU16(c.S1 + 22, (ushort)c.V0);
}
    // Reloads registers from SP+108..132 and continues through a fixed address rather than
    // returning to the switch.
    c.RA = mem.ReadU32(c.SP + 132);
    c.FP = mem.ReadU32(c.SP + 128);
    c.S7 = mem.ReadU32(c.SP + 124);
    c.S6 = mem.ReadU32(c.SP + 120);
    c.S5 = mem.ReadU32(c.SP + 116);
    c.S4 = mem.ReadU32(c.SP + 112);
    c.S3 = mem.ReadU32(c.SP + 108);
    Dispatcher.Call(c, m, 2148956036);
}
}
