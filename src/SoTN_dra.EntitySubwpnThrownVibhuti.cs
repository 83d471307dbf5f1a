/*
 * Animates a burst of particles for a thrown sub-weapon entity whose address arrives in A0. The
 * halfword at +44 selects the step: step 0 obtains a primitive index and seeds every linked
 * primitive with a random launch velocity, and step 1 moves them each frame. The primitives are
 * 52-byte records starting at 0x80086FEC, chained through the word at +0. The update step applies
 * gravity and floor collision until each particle lands, and on each frame it copies one
 * particle's position back into the entity. The entity is destroyed when its counter at +124 runs
 * out.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntitySubwpnThrownVibhuti(CpuContext c, IMemory m) {
PSMemory p = (PSMemory) m; 
// The 88-byte frame holds the callee-saved registers at offsets 56 to 84, and the buffer at SP+16
// receives the result of each CheckCollision call.
c.SP = c.SP - 88;
p.WriteU32((ulong)(c.SP + 68), c.S3);
c.S3 = c.A0;
p.WriteU32((ulong)(c.SP + 84), c.RA);
p.WriteU32((ulong)(c.SP + 80), c.S6);
p.WriteU32((ulong)(c.SP + 76), c.S5);
p.WriteU32((ulong)(c.SP + 72), c.S4);
p.WriteU32((ulong)(c.SP + 64), c.S2);
p.WriteU32((ulong)(c.SP + 60), c.S1);
p.WriteU32((ulong)(c.SP + 56), c.S0);
// A step of 0 runs setup once, a step of 1 runs the per-frame update, and any other value returns
// without changes.
c.V1 = p.ReadU16((ulong)(c.S3 + 44));
if (c.V1 == 0u) {
c.V0 = 1;
} else {
c.V0 = 1;
if (c.V1 != c.V0) goto L_800EA9F4;
goto L_800EAA10;
}
c.A0 = 17;
c.A1 = 13;
c.RA = 2148697960u /* 80128768 */;
// A result of -1 means no index was obtained, so the entity is destroyed; any other result is kept
// at +100 and locates the primitive chain.
func_800EDB58(c, m);
c.V1 = 4294967295;
if (c.V0 != c.V1) {
p.WriteU32((ulong)(c.S3 + 100), c.V0);
goto L_800EA670;
}
p.WriteU32((ulong)(c.S3 + 100), c.V0);
goto L_800EAB6C;
L_800EA618:
ZalriVel.Runtime.Interrupts.Poll(c, m);
// This branch runs at the end of the chain, where the next link is zero: that last primitive is
// blanked and bit 3 of its +50 is cleared (65527 is ~8).
c.V0 = p.ReadU16((ulong)(c.S2 + 50));
p.WriteU8((ulong)(c.S2 + 12), (byte)(0));
p.WriteU16((ulong)(c.S2 + 8), (ushort)(0));
p.WriteU16((ulong)(c.S2 + 10), (ushort)(0));
c.V0 = c.V0 & 65527;
p.WriteU16((ulong)(c.S2 + 50), (ushort)(c.V0));
goto L_800EA9EC;
L_800EA670:
c.A0 = c.S3;
c.V0 = 142606336;
p.WriteU32((ulong)(c.S3 + 52), c.V0);
c.RA = 2148698024u /* 801287A8 */;
func_8011A290(c, m);
c.S4 = 2;
c.S6 = p.ReadU16((ulong)(c.S3 + 2));
c.V1 = p.ReadU32((ulong)(c.S3 + 100));
c.A0 = p.ReadU16((ulong)(c.S3 + 6));
c.V0 = 4;
p.WriteU8((ulong)(c.S3 + 71), (byte)(c.V0));
p.WriteU8((ulong)(c.S3 + 70), (byte)(c.V0));
c.V0 = 128;
// The counter at +124 starts at 128 and drops by one each update frame.
p.WriteU16((ulong)(c.S3 + 124), (ushort)(c.V0));
// The shifts and adds compute index*52 as 3i, 12i, 13i and then 52i; for example, index 2 lands
// 104 bytes past 0x80086FEC.
c.V0 = (uint)((int)c.V1 << 1);
c.V0 = c.V0 + c.V1;
c.V0 = (uint)((int)c.V0 << 2);
c.V0 = c.V0 + c.V1;
c.V0 = (uint)((int)c.V0 << 2);
c.V1 = 2148007936u /* 80080000 */;
c.V1 = c.V1 + 28652;
c.S2 = c.V0 + c.V1;
c.S5 = c.A0 - 8;
p.WriteU16((ulong)(c.S2 + 50), (ushort)(c.S4));
L_800EA74C:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = 2147942400u /* 80070000 */;
c.V0 = p.ReadU16((ulong)(c.V0 + 13308));
c.V1 = p.ReadU32((ulong)(c.S2));
c.V0 = c.V0 + 2;
if (c.V1 == 0u) {
p.WriteU16((ulong)(c.S2 + 38), (ushort)(c.V0));
goto L_800EA618;
} else {
p.WriteU16((ulong)(c.S2 + 38), (ushort)(c.V0));
}
// The words at +16 and +20 are fixed-point X and Y, and their high halves at +18 and +22 are the
// integer pixels; each particle starts at the entity's X and at Y minus 8, with no fraction.
p.WriteU16((ulong)(c.S2 + 18), (ushort)(c.S6));
p.WriteU16((ulong)(c.S2 + 22), (ushort)(c.S5));
p.WriteU16((ulong)(c.S2 + 20), (ushort)(0));
p.WriteU16((ulong)(c.S2 + 16), (ushort)(0));
c.RA = 2148698144u /* 80128820 */;
SoTN_main.rand(c, m);
// The two random bytes give an angle S0 from 256 to 511 and a speed S1 from 128 to 383.
c.S0 = c.V0 & 255;
c.S0 = c.S0 + 256;
c.RA = 2148698156u /* 8012882C */;
SoTN_main.rand(c, m);
c.A0 = c.S0;
c.S1 = c.V0 & 255;
c.S1 = c.S1 + 128;
c.RA = 2148698172u /* 8012883C */;
SoTN_main.rcos(c, m);
c.V0 = (uint)((int)c.V0 << 4);
{
long _p = (long)(int)c.V0 * (long)(int)c.S1;
c.LO = (uint)_p;
c.HI = (uint)(_p >> 32);
}
c.A0 = c.S0;
c.V1 = 32768;
c.V0 = c.LO;
// For example, a cosine of 4096 at speed 128 gives (65536*128)>>9 = 16384, and adding 0x8000 gives
// 49152.
c.V0 = (uint)((int)c.V0 >> 9);
c.V0 = c.V0 + c.V1;
p.WriteU32((ulong)(c.S2 + 24), c.V0);
c.RA = 2148698208u /* 80128860 */;
SoTN_main.rsin(c, m);
c.V0 = (uint)((int)c.V0 << 4);
{
long _p = (long)(int)c.V0 * (long)(int)c.S1;
c.LO = (uint)_p;
c.HI = (uint)(_p >> 32);
}
c.V1 = p.ReadU32((ulong)(c.S2 + 24));
// The X velocity is scaled by 3/2, so 49152 becomes 73728; a nonzero facing at +20 then stores the
// negated value.
c.V0 = (uint)((int)c.V1 << 1);
c.V0 = c.V0 + c.V1;
c.V1 = (uint)((int)c.V0 >> 1);
p.WriteU32((ulong)(c.S2 + 24), c.V1);
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 9);
c.V0 = 0 - c.V0;
p.WriteU32((ulong)(c.S2 + 28), c.V0);
c.V0 = p.ReadU16((ulong)(c.S3 + 20));
if (c.V0 == 0u) {
c.V0 = 0 - c.V1;
} else {
c.V0 = 0 - c.V1;
p.WriteU32((ulong)(c.S2 + 24), c.V0);
}
c.V1 = p.ReadU16((ulong)(c.S2 + 22));
c.V0 = 1;
// While +36 is nonzero, the update step still integrates and collides this particle.
p.WriteU16((ulong)(c.S2 + 36), (ushort)(c.V0));
c.V1 = c.V1 - 4;
p.WriteU16((ulong)(c.S2 + 22), (ushort)(c.V1));
c.V1 = p.ReadU16((ulong)(c.S2 + 18));
c.A0 = p.ReadU16((ulong)(c.S2 + 22));
c.V0 = 255;
p.WriteU8((ulong)(c.S2 + 4), (byte)(c.V0));
p.WriteU8((ulong)(c.S2 + 5), (byte)(c.V0));
p.WriteU8((ulong)(c.S2 + 6), (byte)(c.V0));
p.WriteU8((ulong)(c.S2 + 12), (byte)(c.S4));
p.WriteU8((ulong)(c.S2 + 13), (byte)(c.S4));
p.WriteU16((ulong)(c.S2 + 8), (ushort)(c.V1));
p.WriteU16((ulong)(c.S2 + 10), (ushort)(c.A0));
// The code follows the link at +0, and the next primitive gets 2 in +50 before the loop tests the
// link for zero.
c.S2 = p.ReadU32((ulong)(c.S2));
p.WriteU16((ulong)(c.S2 + 50), (ushort)(c.S4));
goto L_800EA74C;
L_800EA9EC:
c.A0 = 1548u;
c.RA = 2148698356u /* 801288F4 */;
// After seeding, sound 1548 plays, 4 is stored at 0x80072F14, and the step becomes 1.
PlaySfx(c, m);
c.V0 = 4;
c.At = 2147942400u /* 80070000 */;
p.WriteU16((ulong)(c.At + 12052), (ushort)(c.V0));
c.V0 = p.ReadU16((ulong)(c.S3 + 44));
c.V0 = c.V0 + 1;
p.WriteU16((ulong)(c.S3 + 44), (ushort)(c.V0));
goto L_800EA9F4;
L_800EAA10:
c.V0 = p.ReadU16((ulong)(c.S3 + 20));
if (c.V0 == 0u) {
// S1 is a horizontal probe offset of 2, or -2 when facing is nonzero.
c.S1 = 2;
} else {
c.S1 = 2;
c.S1 = 4294967294u;
}
c.V0 = p.ReadU16((ulong)(c.S3 + 124));
c.V0 = c.V0 - 1;
p.WriteU16((ulong)(c.S3 + 124), (ushort)(c.V0));
// Only the low 16 bits count, so the entity is destroyed on the frame the counter reaches 0.
c.V0 = c.V0 << 16;
if (c.V0 != 0u) {
c.S0 = 0;
goto L_800EAA78;
}
c.S0 = 0;
L_800EAB6C:
c.A0 = c.S3;
c.RA = 2148698444u /* 8012894C */;
DestroyEntity_dra(c, m);
goto L_800EA9F4;
L_800EAA50:
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = p.ReadU16((ulong)(c.S2 + 50));
p.WriteU8((ulong)(c.S2 + 12), (byte)(0));
p.WriteU16((ulong)(c.S2 + 8), (ushort)(0));
p.WriteU16((ulong)(c.S2 + 10), (ushort)(0));
c.V0 = c.V0 & 65527;
p.WriteU16((ulong)(c.S2 + 50), (ushort)(c.V0));
goto L_800EACB0;
L_800EAA78:
c.V0 = p.ReadU32((ulong)(c.S3 + 100));
c.V1 = (uint)((int)c.V0 << 1);
c.V1 = c.V1 + c.V0;
c.V1 = (uint)((int)c.V1 << 2);
c.V1 = c.V1 + c.V0;
c.V1 = (uint)((int)c.V1 << 2);
c.V0 = 2148007936u /* 80080000 */;
c.V0 = c.V0 + 28652;
c.S2 = c.V1 + c.V0;
L_800EAACC:
ZalriVel.Runtime.Interrupts.Poll(c, m);
// S0 is the particle's index in the chain, starting at 0.
c.V0 = p.ReadU32((ulong)(c.S2));
if (c.V0 == 0u) goto L_800EAA50;
c.V0 = p.ReadU16((ulong)(c.S2 + 8));
c.V1 = p.ReadU16((ulong)(c.S2 + 10));
c.A0 = (uint)(short)p.ReadU16((ulong)(c.S2 + 36));
p.WriteU16((ulong)(c.S2 + 18), (ushort)(c.V0));
if (c.A0 == 0u) {
p.WriteU16((ulong)(c.S2 + 22), (ushort)(c.V1));
} else {
p.WriteU16((ulong)(c.S2 + 22), (ushort)(c.V1));
c.V1 = p.ReadU32((ulong)(c.S2 + 24));
if (c.V1 == 0u) {
c.A2 = c.SP + 16;
} else {
c.A2 = c.SP + 16;
c.A3 = 0;
// The wall probe sits at X plus the sign-extended S1, and bit 1 of the result stops horizontal
// motion.
c.A0 = (uint)((int)c.S1 << 16);
c.V0 = p.ReadU32((ulong)(c.S2 + 16));
c.A0 = (uint)((int)c.A0 >> 16);
c.V0 = c.V0 + c.V1;
p.WriteU32((ulong)(c.S2 + 16), c.V0);
c.V0 = (uint)(short)p.ReadU16((ulong)(c.S2 + 18));
c.A1 = (uint)(short)p.ReadU16((ulong)(c.S2 + 22));
c.A0 = c.V0 + c.A0;
c.RA = 2148698616u /* 801289F8 */;
CheckCollision(c, m);
c.V0 = p.ReadU32((ulong)(c.SP + 16));
c.V0 = c.V0 & 2;
if (c.V0 != 0u) {
p.WriteU32((ulong)(c.S2 + 24), (uint)(0));
}
}
c.V0 = p.ReadU32((ulong)(c.S2 + 20));
c.A0 = p.ReadU32((ulong)(c.S2 + 28));
c.V1 = p.ReadU32((ulong)(c.S2 + 28));
c.V0 = c.V0 + c.A0;
// Gravity adds 0x1800 per frame, and the fall speed is capped at 0x40000.
c.V1 = c.V1 + 6144;
p.WriteU32((ulong)(c.S2 + 20), c.V0);
c.V0 = 262144u /* 40000 */;
p.WriteU32((ulong)(c.S2 + 28), c.V1);
c.V1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
if (c.V1 != 0u) {
p.WriteU32((ulong)(c.S2 + 28), c.V0);
}
c.V0 = p.ReadU32((ulong)(c.S2 + 28));
// The floor is probed only while the particle moves downward.
if ((int)c.V0 <= 0) {
c.A2 = c.SP + 16;
} else {
c.A2 = c.SP + 16;
c.A0 = (uint)(short)p.ReadU16((ulong)(c.S2 + 18));
c.A1 = (uint)(short)p.ReadU16((ulong)(c.S2 + 22));
c.A3 = 0;
c.RA = 2148698720u /* 80128A60 */;
CheckCollision(c, m);
c.V0 = p.ReadU32((ulong)(c.SP + 16));
c.V0 = c.V0 & 1;
if (c.V0 == 0u) {
c.V0 = 1431633920u /* 55550000 */;
} else {
c.V0 = 1431633920u /* 55550000 */;
// Multiplying by 0x55555556 and taking HI minus the sign of S0 gives S0/3, so the later
// subtraction yields S0 mod 3; for example, S0=7 gives 2.
c.V0 = c.V0 | 21846;
{
long _p = (long)(int)c.S0 * (long)(int)c.V0;
c.LO = (uint)_p;
c.HI = (uint)(_p >> 32);
}
c.A0 = p.ReadU16((ulong)(c.S2 + 22));
p.WriteU16((ulong)(c.S2 + 36), (ushort)(0));
c.V1 = p.ReadU16((ulong)(c.SP + 40));
c.V0 = 3;
p.WriteU8((ulong)(c.S2 + 13), (byte)(c.V0));
p.WriteU8((ulong)(c.S2 + 12), (byte)(c.V0));
c.V0 = (uint)((int)c.S0 >> 31);
// The landing Y is Y plus the halfword 24 bytes into the result, minus 1, minus (S0 mod 3), which
// staggers particles by 0 to 2 pixels; +36 is then cleared to stop motion.
c.A0 = c.A0 + c.V1;
c.A0 = c.A0 - 1;
c.V1 = c.HI;
c.V1 = c.V1 - c.V0;
c.V0 = (uint)((int)c.V1 << 1);
c.V0 = c.V0 + c.V1;
c.V0 = c.S0 - c.V0;
c.A0 = c.A0 - c.V0;
p.WriteU16((ulong)(c.S2 + 22), (ushort)(c.A0));
}
}
}
c.V0 = p.ReadU16((ulong)(c.S3 + 124));
// Only the particle whose index equals counter&7 copies its position into entity +2/+6, so only
// indexes 0 to 7 can ever match.
c.V0 = c.V0 & 7;
if (c.V0 == c.S0) {
c.V0 = p.ReadU16((ulong)(c.S2 + 18));
p.WriteU16((ulong)(c.S3 + 2), (ushort)(c.V0));
c.V0 = p.ReadU16((ulong)(c.S2 + 22));
p.WriteU16((ulong)(c.S3 + 6), (ushort)(c.V0));
c.V0 = p.ReadU16((ulong)(c.S2 + 50));
c.V0 = c.V0 & 8;
if (c.V0 == 0u) {
c.V0 = 4;
} else {
c.V0 = 4;
p.WriteU8((ulong)(c.S3 + 71), (byte)(0));
p.WriteU8((ulong)(c.S3 + 70), (byte)(0));
goto L_800EAE6C;
}
p.WriteU8((ulong)(c.S3 + 71), (byte)(c.V0));
p.WriteU8((ulong)(c.S3 + 70), (byte)(c.V0));
L_800EAE6C:
c.V0 = (uint)(short)p.ReadU16((ulong)(c.S2 + 36));
// Entity +18 becomes 0 while that particle still moves, and -6 once it has landed.
if (c.V0 == 0u) {
c.V0 = 4294967290u;
} else {
c.V0 = 4294967290u;
p.WriteU16((ulong)(c.S3 + 18), (ushort)(0));
goto L_800EAEAC;
}
p.WriteU16((ulong)(c.S3 + 18), (ushort)(c.V0));
}
L_800EAEAC:
c.V0 = p.ReadU8((ulong)(c.S3 + 72));
// When byte +72 is nonzero, +50 is overwritten with 8 on the particle whose index matches
// (counter+1)&7; the check below does the same for the unmasked counter-1.
if (c.V0 != 0u) {
c.V0 = (uint)(short)p.ReadU16((ulong)(c.S3 + 124));
c.V0 = c.V0 + 1;
c.V0 = c.V0 & 7;
if (c.V0 != c.S0) {
c.V0 = 8;
} else {
c.V0 = 8;
p.WriteU16((ulong)(c.S2 + 50), (ushort)(c.V0));
}
}
c.V0 = (uint)(short)p.ReadU16((ulong)(c.S3 + 124));
c.V0 = c.V0 - 1;
if (c.V0 != c.S0) {
c.V0 = 8;
} else {
c.V0 = 8;
p.WriteU16((ulong)(c.S2 + 50), (ushort)(c.V0));
}
c.V0 = p.ReadU16((ulong)(c.S2 + 18));
c.V1 = p.ReadU16((ulong)(c.S2 + 22));
// The integer position goes back to +8/+10, which the next frame reloads.
p.WriteU16((ulong)(c.S2 + 8), (ushort)(c.V0));
p.WriteU16((ulong)(c.S2 + 10), (ushort)(c.V1));
c.S2 = p.ReadU32((ulong)(c.S2));
c.S0 = c.S0 + 1;
goto L_800EAACC;
L_800EACB0:
p.WriteU8((ulong)(c.S3 + 72), (byte)(0));
L_800EA9F4:
c.RA = p.ReadU32((ulong)(c.SP + 84));
c.S6 = p.ReadU32((ulong)(c.SP + 80));
c.S5 = p.ReadU32((ulong)(c.SP + 76));
c.S4 = p.ReadU32((ulong)(c.SP + 72));
c.S3 = p.ReadU32((ulong)(c.SP + 68));
c.S2 = p.ReadU32((ulong)(c.SP + 64));
c.S1 = p.ReadU32((ulong)(c.SP + 60));
c.S0 = p.ReadU32((ulong)(c.SP + 56));
c.SP = c.SP + 88;
}
}
