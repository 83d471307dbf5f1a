/*
 * Runs one frame of an entity whose record address arrives in A0, using the emulated registers in
 * CpuContext and memory reached through PSMemory. After saving registers, it may call
 * func_801BAD48 based on a global flag bit and on bit 256 of the record's +52 flags, and it counts
 * down the timer at +130. It then branches on the state halfword at +44, with the halfword at +46
 * as the sub-step inside each state. The state handlers share the record's fields and call the
 * RNO2 helpers for animation, collision, sound and spawning; state 10 also builds drawing entries
 * through SetDrawEnv. Most paths end at L_Done, which sets four size fields from +86, and then
 * registers and the stack frame are restored.
 */
namespace Recompiled;

using System.Buffers.Binary;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rno2 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C39A4(CpuContext c, IMemory m) { PSMemory mem = (PSMemory)m;
// Reserves a 176-byte frame. RA and S0 to S5 are saved at offsets 144 to 168 and restored at
// L_Return. Bytes 16 to 115 are scratch space for the draw-environment data built in state 10.
c.SP -= 176;
// S2 holds the entity record address for the whole call, and every +offset below is relative to
// it.
mem.WriteU32((uint)(c.SP + 152), c.S2); c.S2 = c.A0;
c.V0 = 2147942400u;
// Bit 262144 of this global word is tested twice. Here, while it is set, func_801BAD48 is called
// with 9 if the state at +44 is below 9. In step 2 of state 9, func_801BAD48 is called with 2 only
// once the bit is clear.
c.V0 = mem.ReadU32((uint)(c.V0 + 12076));
c.V1 = 262144u;
mem.WriteU32((uint)(c.SP + 168), c.RA);
mem.WriteU32((uint)(c.SP + 164), c.S5);
mem.WriteU32((uint)(c.SP + 160), c.S4);
mem.WriteU32((uint)(c.SP + 156), c.S3);
mem.WriteU32((uint)(c.SP + 148), c.S1);
c.V0 &= c.V1;
if (c.V0 == 0) goto L_SkipFlagState;
// S0 is saved on both branches, so the restore at L_Return reads a filled slot whichever path was
// taken.
mem.WriteU32((uint)(c.SP + 144), c.S0);
c.V0 = mem.ReadU16((uint)(c.S2 + 44));
c.V0 = c.V0 < 9 ? 1u : 0u;
if (c.V0 == 0) goto L_CheckHit;
c.A0 = 9u;
c.RA = 2149333496u;
func_801BAD48(c, m);
goto L_CheckHit;
L_SkipFlagState:
mem.WriteU32((uint)(c.SP + 144), c.S0);
L_CheckHit:
c.V0 = mem.ReadU32((uint)(c.S2 + 52));
c.V0 &= 256u;
if (c.V0 == 0) goto L_CheckTimer;
c.V0 = mem.ReadU16((uint)(c.S2 + 44));
c.V0 = c.V0 < 10 ? 1u : 0u;
if (c.V0 == 0) goto L_CheckTimer;
mem.WriteU16((uint)(c.S2 + 60), 0);
c.A0 = 10u;
c.RA = 2149333548u;
func_801BAD48(c, m);
L_CheckTimer:
c.V0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 130));
c.V1 = c.V0;
if (c.V0 == 0) goto L_Dispatch;
c.V0 = c.V1 - 1u;
mem.WriteU16((uint)(c.S2 + 130), (ushort)c.V0);
L_Dispatch:
c.V1 = mem.ReadU16((uint)(c.S2 + 44));
c.V0 = 5u;
if (c.V1 == c.V0) goto L_State5;
c.V0 = (uint)((int)c.V1 < (int)6 ? 1 : 0);
if (c.V0 == 0) goto L_StateHigh;
c.V0 = 1u;
if (c.V1 == c.V0) goto L_State1;
c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0);
if (c.V0 == 0) goto L_StateLow;
if (c.V1 == 0) goto L_State0;
goto L_Done;
L_StateLow:
c.V0 = 2u;
if (c.V1 == c.V0) goto L_State2;
c.V0 = 3u;
if (c.V1 != c.V0) goto L_Done;
goto L_State3;
L_StateHigh:
c.V0 = 9u;
if (c.V1 == c.V0) goto L_State9;
c.V0 = (uint)((int)c.V1 < (int)10 ? 1 : 0);
if (c.V0 == 0) goto L_StateTop;
c.V0 = 6u;
if (c.V1 == c.V0) goto L_State6;
c.V0 = 7u;
if (c.V1 != c.V0) goto L_Done;
goto L_State7;
L_StateTop:
c.V0 = 10u;
if (c.V1 == c.V0) goto L_State10;
c.V0 = 255u;
if (c.V1 != c.V0) goto L_Done;
goto L_State255;
L_State0:
c.A0 = 2149056512 + 2296;
c.RA = 2149333744u;
RNO2_InitializeEntity(c, m);
c.A0 = 44u;
c.A1 = c.S2 + 188;
c.RA = 2149333756u;
RNO2_CreateEntityFromCurrentEntity(c, m);
c.V0 = mem.ReadU16((uint)(c.S2 + 62));
// Halves the signed value at +62, rounding toward zero, because the sign bit is added before the
// arithmetic shift. For example, 7 gives 3, and -5 gives (-5 + 1) >> 1 = -2.
c.V0 = c.V0 << 16;
c.V1 = (uint)((int)c.V0 >> (int)16);
c.V0 = c.V0 >> 31;
c.V1 += c.V0;
c.V1 = (uint)((int)c.V1 >> (int)1);
mem.WriteU16((uint)(c.S2 + 136), (ushort)c.V1);
L_State1:
c.A0 = 2149056512 + 7080;
c.RA = 2149333804u;
RNO2_UnkCollisionFunc3(c, m);
c.V0 &= 1u;
if (c.V0 == 0) goto L_Done;
c.RA = 2149333824u;
RNO2_GetSideToPlayer(c, m);
c.V0 &= 1u;
c.V0 ^= 1u;
mem.WriteU16((uint)(c.S2 + 20), (ushort)c.V0);
goto L_SetState2;
L_State2:
c.V0 = mem.ReadU16((uint)(c.S2 + 46));
if (c.V0 != 0) goto L_State2Animate;
c.V0 = 64u;
mem.WriteU16((uint)(c.S2 + 128), (ushort)c.V0);
c.V0 = mem.ReadU16((uint)(c.S2 + 46));
c.V1 = (uint)(short)mem.ReadU16((uint)(c.S2 + 62));
c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 136));
c.V0 += 1u;
c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
if (c.V1 == 0) goto L_State2StoreStep;
mem.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
c.RA = 2149333896u;
RNO2_GetSideToPlayer(c, m);
c.V0 &= 1u;
c.V0 ^= 1u;
mem.WriteU16((uint)(c.S2 + 20), (ushort)c.V0);
c.V0 = 32u;
mem.WriteU16((uint)(c.S2 + 128), (ushort)c.V0);
goto L_State2Animate;
L_State2StoreStep:
mem.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
L_State2Animate:
c.A0 = 2149056512 + 7140;
c.A1 = c.S2;
c.RA = 2149333932u;
RNO2_AnimateEntity(c, m);
// The counter at +128 drops by one each pass. Below the +136 threshold, the entity keeps facing
// the player and func_801BAD48 is called with 5 when the counter reaches 0, on the 32nd pass
// counting the step-0 frame.
c.V0 = mem.ReadU16((uint)(c.S2 + 128));
c.V1 = (uint)(short)mem.ReadU16((uint)(c.S2 + 62));
c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 136));
c.V0 -= 1u;
c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
if (c.V1 == 0) goto L_State2Turn;
mem.WriteU16((uint)(c.S2 + 128), (ushort)c.V0);
c.RA = 2149333968u;
RNO2_GetSideToPlayer(c, m);
c.V0 &= 1u;
c.V1 = (uint)(short)mem.ReadU16((uint)(c.S2 + 128));
c.V0 ^= 1u;
mem.WriteU16((uint)(c.S2 + 20), (ushort)c.V0);
if (c.V1 != 0) goto L_Done;
c.A0 = 5u;
c.RA = 2149333996u;
func_801BAD48(c, m);
goto L_Done;
L_State2Turn:
mem.WriteU16((uint)(c.S2 + 128), (ushort)c.V0);
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> (int)16);
c.V1 = 32u;
if (c.V0 != c.V1) goto L_State2Side;
c.V0 = mem.ReadU16((uint)(c.S2 + 20));
c.V0 ^= 1u;
mem.WriteU16((uint)(c.S2 + 20), (ushort)c.V0);
L_State2Side:
c.S0 = mem.ReadU16((uint)(c.S2 + 20));
c.RA = 2149334052u;
RNO2_GetSideToPlayer(c, m);
c.V0 &= 1u;
c.V0 ^= 1u;
if (c.S0 != c.V0) goto L_State2Timer;
c.A0 = 3u;
c.RA = 2149334076u;
func_801BAD48(c, m);
L_State2Timer:
c.V0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 128));
if (c.V0 != 0) goto L_Done;
mem.WriteU16((uint)(c.S2 + 46), 0);
goto L_Done;
L_State3:
c.V1 = mem.ReadU16((uint)(c.S2 + 46));
c.V0 = c.V1 < 7 ? 1u : 0u;
if (c.V0 == 0) goto L_Done;
c.V0 = c.V1 << 2;
c.At = 2149253120u;
c.At += c.V0;
c.V0 = mem.ReadU32((uint)(c.At + 7768));
switch (c.V0) {
case 2149334144u: goto L_801C3C80;
case 2149334208u: goto L_801C3CC0;
case 2149334240u: goto L_801C3CE0;
case 2149334312u: goto L_801C3D28;
case 2149334444u: goto L_801C3DAC;
case 2149334648u: goto L_801C3E78;
case 2149334696u: goto L_801C3EA8;
}
Dispatcher.Call(c, m, c.V0);
return;
L_801C3C80:
c.A0 = 2149056512 + 7196;
c.A1 = c.S2;
c.RA = 2149334160u;
RNO2_AnimateEntity(c, m);
c.A0 = 1u;
if (c.V0 != 0) goto L_Done;
c.V0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 6));
c.V1 = 2147942400u;
c.V1 = (uint)(short)mem.ReadU16((uint)(c.V1 + 12434));
c.V0 += c.V1;
c.V0 -= 32u;
mem.WriteU32((uint)(c.S2 + 156), c.V0);
c.RA = 2149334200u;
func_801BAD68(c, m);
goto L_Done;
L_801C3CC0:
c.V0 = 4294705152u;
mem.WriteU32((uint)(c.S2 + 12), c.V0);
c.V0 = mem.ReadU16((uint)(c.S2 + 46));
c.V1 = 26u;
mem.WriteU32((uint)(c.S2 + 8), 0);
mem.WriteU16((uint)(c.S2 + 86), (ushort)c.V1);
c.V0 += 1u;
mem.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
L_801C3CE0:
c.RA = 2149334248u;
func_801BA4BC(c, m);
// Step 2 adds 12288 to +12 each frame after func_801BA4BC. It advances once +12 turns positive, or
// once +6 plus the global halfword is no longer above +156. From -262144 the value is -4096 after
// 21 additions and 8192 after 22, so the step ends by the 22nd pass at the latest.
c.V0 = mem.ReadU32((uint)(c.S2 + 12));
c.A0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 6));
c.A1 = c.V0 + 12288;
mem.WriteU32((uint)(c.S2 + 12), c.A1);
c.V0 = 2147942400u;
c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 12434));
c.V1 = mem.ReadU32((uint)(c.S2 + 156));
c.S3 = c.A0 + c.V0;
c.S3 -= c.V1;
if ((int)c.S3 > 0 && (int)c.A1 <= 0) goto L_Done;
c.V0 = mem.ReadU16((uint)(c.S2 + 46));
c.V0 += 1u;
goto L_StoreStep;
L_801C3D28:
c.A0 = 2149056512 + 7184;
c.A1 = c.S2;
c.RA = 2149334328u;
RNO2_AnimateEntity(c, m);
c.V1 = mem.ReadU32((uint)(c.S2 + 80));
// The positional sound 1676 plays only on frames where the word at +80 equals 1 after animation.
// The same check appears in step 4 and in state 7.
c.V0 = 1u;
if (c.V1 != c.V0) goto L_801C3D28Move;
c.A0 = 1676u;
c.RA = 2149334352u;
RNO2_PlaySfxPositional(c, m);
L_801C3D28Move:
c.V0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 6));
c.V1 = 2147942400u;
c.V1 = (uint)(short)mem.ReadU16((uint)(c.V1 + 12434));
c.A0 = mem.ReadU32((uint)(c.S2 + 156));
c.S3 = c.V0 + c.V1;
c.S3 -= c.A0;
if (c.S3 != 0) goto L_801C3D28Step;
c.V1 = mem.ReadU16((uint)(c.S2 + 46));
c.V0 = 128u;
mem.WriteU16((uint)(c.S2 + 128), (ushort)c.V0);
mem.WriteU32((uint)(c.S2 + 12), 0);
c.V1 += 1u;
mem.WriteU16((uint)(c.S2 + 46), (ushort)c.V1);
goto L_Done;
L_801C3D28Step:
if ((int)c.S3 < 0) goto L_801C3D28Down;
c.V0 -= 1u;
mem.WriteU16((uint)(c.S2 + 6), (ushort)c.V0);
goto L_Done;
L_801C3D28Down:
c.V0 += 1u;
mem.WriteU16((uint)(c.S2 + 6), (ushort)c.V0);
goto L_Done;
L_801C3DAC:
c.A0 = 2149056512 + 7184;
c.A1 = c.S2;
c.RA = 2149334460u;
RNO2_AnimateEntity(c, m);
c.V1 = mem.ReadU32((uint)(c.S2 + 80));
c.V0 = 1u;
if (c.V1 != c.V0) goto L_801C3DACWall;
c.A0 = 1676u;
c.RA = 2149334484u;
RNO2_PlaySfxPositional(c, m);
L_801C3DACWall:
c.A0 = 2149056512 + 7072;
c.RA = 2149334500u;
Dispatcher.Call(c, m, 2149296016u);
// S5 keeps the result of the dispatched call for the rest of step 4. Bit 128 of it flips the
// facing at +20, and a value of exactly 1 is needed for the func_801BAD68 call with 5.
c.S5 = c.V0;
c.V0 = c.S5 & 128u;
if (c.V0 == 0) goto L_801C3DACVelocity;
c.V0 = mem.ReadU16((uint)(c.S2 + 20));
c.V0 ^= 1u;
mem.WriteU16((uint)(c.S2 + 20), (ushort)c.V0);
L_801C3DACVelocity:
c.V0 = mem.ReadU16((uint)(c.S2 + 20));
if (c.V0 != 0) goto L_801C3DACRight;
c.V0 = 4294901760u;
c.V0 |= 16384;
goto L_801C3DACSetVelocity;
L_801C3DACRight:
c.V0 = 49152u;
L_801C3DACSetVelocity:
mem.WriteU32((uint)(c.S2 + 8), c.V0);
// Once the timer at +130 has run out, func_801BAD48 is called with 7 and the byte at +133 is set
// to 1. State 7 reads that byte to decide whether to animate and whether to go back to state 3.
c.V0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 130));
if (c.V0 == 0)
{c.A0 = 7u;
c.RA = 2149334584u;
func_801BAD48(c, m);
c.V0 = 1u;
mem.WriteU8((uint)(c.S2 + 133), (byte)c.V0);}
// The counter at +128, loaded with 128 in step 3, counts down here. The S5 test is reached only on
// frames where it is already 0.
c.V0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 128));
c.V1 = c.V0;
if (c.V0 != 0) goto L_801C3DACCount;
c.V0 = 1u;
if (c.S5 != c.V0) goto L_Done;
c.A0 = 5u;
c.RA = 2149334628u;
func_801BAD68(c, m);
goto L_Done;
L_801C3DACCount:
c.V0 = c.V1 - 1u;
mem.WriteU16((uint)(c.S2 + 128), (ushort)c.V0);
goto L_Done;
L_801C3E78:
c.V0 = 28u;
c.A0 = 2149056512 + 7080;
mem.WriteU16((uint)(c.S2 + 86), (ushort)c.V0);
c.RA = 2149334668u;
RNO2_UnkCollisionFunc3(c, m);
c.V0 &= 1u;
if (c.V0 == 0) goto L_Done;
c.A0 = 6u;
c.RA = 2149334688u;
func_801BAD68(c, m);
goto L_Done;
L_801C3EA8:
c.A0 = 2149056512 + 7212;
c.A1 = c.S2;
c.RA = 2149334712u;
RNO2_AnimateEntity(c, m);
if (c.V0 != 0) goto L_Done;
c.V0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 130));
if (c.V0 != 0) goto L_SetState2;
c.A0 = 7u;
c.RA = 2149334744u;
func_801BAD48(c, m);
mem.WriteU8((uint)(c.S2 + 133), 0);
goto L_Done;
L_State5:
c.V1 = mem.ReadU16((uint)(c.S2 + 46));
c.V0 = 1u;
if (c.V1 == c.V0) goto L_State5Fall;
c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0);
if (c.V0 == 0) goto L_State5High;
if (c.V1 != 0) goto L_Done;
c.V0 = mem.ReadU16((uint)(c.S2 + 20));
if (c.V0 == 0) goto L_State5Left;
c.V0 = 65536u;
c.V0 |= 49152;
goto L_State5SetVelocity;
L_State5Left:
c.V0 = 4294836224u;
c.V0 |= 16384;
L_State5SetVelocity:
mem.WriteU32((uint)(c.S2 + 8), c.V0);
c.V0 = 4294639616u;
mem.WriteU32((uint)(c.S2 + 12), c.V0);
c.V0 = mem.ReadU16((uint)(c.S2 + 46));
c.V1 = 26u;
mem.WriteU16((uint)(c.S2 + 86), (ushort)c.V1);
c.V0 += 1u;
mem.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
L_State5Fall:
c.RA = 2149334892u;
func_801BA4BC(c, m);
// Step 1 adds 12288 to +12 each frame. From -327680 the value stays at or below 0 for 26
// additions, reaching -8192, and turns positive on the 27th at 4096, when the step advances to 2.
c.V0 = mem.ReadU32((uint)(c.S2 + 12));
c.V0 += 12288;
mem.WriteU32((uint)(c.S2 + 12), c.V0);
if ((int)c.V0 <= 0) goto L_Done;
c.V0 = mem.ReadU16((uint)(c.S2 + 46));
// Each time the step advances here, the byte at +132 is set to 2 if it was 0 and is otherwise
// decremented, so across passes it runs 2, 1, 0, 2 and so on.
c.V1 = mem.ReadU8((uint)(c.S2 + 132));
c.V0 += 1u;
mem.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
if (c.V1 != 0) goto L_State5Bounce;
c.V0 = 2u;
mem.WriteU8((uint)(c.S2 + 132), (byte)c.V0);
goto L_Done;
L_State5Bounce:
c.V0 = mem.ReadU8((uint)(c.S2 + 132));
c.V0 -= 1u;
mem.WriteU8((uint)(c.S2 + 132), (byte)c.V0);
goto L_Done;
L_State5High:
c.V0 = 2u;
if (c.V1 == c.V0) goto L_State5Land;
c.V0 = 3u;
if (c.V1 != c.V0) goto L_Done;
goto L_State5Rise;
L_State5Land:
c.V0 = 28u;
c.A0 = 2149056512 + 7080;
mem.WriteU16((uint)(c.S2 + 86), (ushort)c.V0);
c.RA = 2149334984u;
RNO2_UnkCollisionFunc3(c, m);
c.V0 &= 1u;
if (c.V0 == 0) goto L_Done;
c.A0 = 3u;
c.RA = 2149335004u;
func_801BAD68(c, m);
goto L_Done;
L_State5Rise:
c.A0 = 2149056512 + 7212;
c.A1 = c.S2;
c.RA = 2149335028u;
RNO2_AnimateEntity(c, m);
if (c.V0 != 0) goto L_Done;
c.RA = 2149335044u;
RNO2_GetSideToPlayer(c, m);
c.A0 = 0u;
c.V0 &= 1u;
c.V0 ^= 1u;
mem.WriteU16((uint)(c.S2 + 20), (ushort)c.V0);
c.RA = 2149335064u;
func_801BAD68(c, m);
c.V0 = (uint)(short)mem.ReadU16((uint)(c.S2 + 130));
if (c.V0 != 0) goto L_State5Distance;
c.A0 = 7u;
c.RA = 2149335088u;
func_801BAD48(c, m);
mem.WriteU8((uint)(c.S2 + 133), 0);
L_State5Distance:
c.RA = 2149335100u;
RNO2_GetDistanceToPlayerX(c, m);
c.V0 = (uint)((int)c.V0 < (int)72 ? 1 : 0);
if (c.V0 == 0) goto L_Done;
c.A0 = 6u;
c.RA = 2149335120u;
func_801BAD48(c, m);
goto L_Done;
L_State6:
c.A0 = 2149056512 + 7096;
c.A1 = c.S2;
c.RA = 2149335144u;
RNO2_AnimateEntity(c, m);
goto L_CheckAnimDone;
L_State7:
c.V1 = mem.ReadU16((uint)(c.S2 + 46));
c.V0 = 1u;
if (c.V1 == 0) goto L_State7Start;
if (c.V1 != c.V0) goto L_Done;
goto L_State7Run;
L_State7Start:
c.A0 = 1733u;
c.V0 = 2u;
mem.WriteU16((uint)(c.S2 + 232), (ushort)c.V0);
c.V0 = 128u;
mem.WriteU16((uint)(c.S2 + 234), 0);
mem.WriteU16((uint)(c.S2 + 268), 0);
mem.WriteU16((uint)(c.S2 + 270), 0);
mem.WriteU16((uint)(c.S2 + 128), (ushort)c.V0);
c.RA = 2149335220u;
RNO2_PlaySfxPositional(c, m);
c.V0 = mem.ReadU16((uint)(c.S2 + 46));
c.V0 += 1u;
mem.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
L_State7Run:
c.V0 = mem.ReadU8((uint)(c.S2 + 133));
if (c.V0 == 0) goto L_State7Count;
c.A0 = 2149056512 + 7184;
c.A1 = c.S2;
c.RA = 2149335268u;
RNO2_AnimateEntity(c, m);
c.V1 = mem.ReadU32((uint)(c.S2 + 80));
c.V0 = 1u;
if (c.V1 != c.V0) goto L_State7Count;
c.A0 = 1676u;
c.RA = 2149335292u;
RNO2_PlaySfxPositional(c, m);
L_State7Count:
c.V0 = mem.ReadU16((uint)(c.S2 + 128));
c.V0 -= 1u;
mem.WriteU16((uint)(c.S2 + 128), (ushort)c.V0);
c.V0 = c.V0 << 16;
c.A0 = 2u;
if (c.V0 != 0) goto L_Done;
c.V0 = 384u;
mem.WriteU16((uint)(c.S2 + 130), (ushort)c.V0);
c.RA = 2149335332u;
func_801BAD48(c, m);
c.V0 = mem.ReadU8((uint)(c.S2 + 133));
if (c.V0 == 0) goto L_Done;
c.A0 = 3u;
c.RA = 2149335356u;
func_801BAD48(c, m);
c.V0 = 5u;
mem.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
goto L_Done;
L_State9:
c.V1 = mem.ReadU16((uint)(c.S2 + 46));
c.V0 = 1u;
if (c.V1 == c.V0) goto L_State9Step1;
c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0);
if (c.V0 == 0) goto L_State9High;
if (c.V1 != 0) goto L_Done;
c.A0 = 2149056512 + 7080;
c.RA = 2149335444u;
RNO2_UnkCollisionFunc3(c, m);
c.V0 &= 1u;
if (c.V0 == 0) goto L_Done;
c.V0 = mem.ReadU16((uint)(c.S2 + 46));
c.V0 += 1u;
goto L_StoreStep;
L_State9High:
c.V0 = 2u;
if (c.V1 != c.V0) goto L_Done;
goto L_State9Step2;
L_State9Step1:
c.A0 = 2149056512 + 7160;
c.A1 = c.S2;
c.RA = 2149335484u;
RNO2_AnimateEntity(c, m);
if (c.V0 != 0) goto L_Done;
c.A0 = 2u;
c.RA = 2149335500u;
func_801BAD68(c, m);
goto L_Done;
L_State9Step2:
c.A0 = 2149056512 + 7176;
c.A1 = c.S2;
c.RA = 2149335524u;
RNO2_AnimateEntity(c, m);
c.V0 = 2147942400u;
c.V0 = mem.ReadU32((uint)(c.V0 + 12076));
c.V1 = 262144u;
c.V0 &= c.V1;
L_CheckAnimDone:
if (c.V0 != 0) goto L_Done;
// Shared exit for state 1, state 6, step 2 of state 9 and step 6 of state 3; it calls
// func_801BAD48 with 2.
L_SetState2:
c.A0 = 2u;
c.RA = 2149335556u;
func_801BAD48(c, m);
goto L_Done;
L_State10:
c.V1 = mem.ReadU16((uint)(c.S2 + 46));
c.V0 = 1u;
if (c.V1 == c.V0) goto L_State10Step1;
c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0);
if (c.V0 == 0) goto L_State10High;
if (c.V1 != 0) goto L_Done;
// Step 0 of state 10 removes the record at +188 with DestroyEntity_rno2 and maps any +86 value
// from 13 to 22 to 1. The unsigned subtraction makes values below 13 wrap high; for example, 12
// gives 0xFFFFFFFF and is left unchanged.
c.A0 = c.S2 + 188;
c.RA = 2149335640u;
DestroyEntity_rno2(c, m);
c.V0 = mem.ReadU16((uint)(c.S2 + 86));
c.V0 -= 13u;
c.V0 = c.V0 < 10 ? 1u : 0u;
c.A0 = 4u;
if (c.V0 == 0) goto L_State10Alloc;
c.V0 = 1u;
mem.WriteU16((uint)(c.S2 + 86), (ushort)c.V0);
L_State10Alloc:
c.V0 = 2147745792u;
c.V0 = mem.ReadU32((uint)(c.V0 - 14408));
c.A1 = 8u;
c.RA = 2149335692u;
Dispatcher.Call(c, m, c.V0);
c.V0 = c.V0 << 16;
c.A0 = (uint)((int)c.V0 >> (int)16);
c.V0 = uint.MaxValue;
if (c.A0 == c.V0)
{c.V0 = c.A0 << 1;
mem.WriteU16((uint)(c.S2 + 44), 0);
goto L_Return;}
// Otherwise the result indexes 52-byte entries: (((i * 2 + i) * 4) + i) * 4 = 52 * i, so index 3
// lands 156 bytes past the base. The index goes to +100 and the entry address to +124, and bit
// 8388608 is set in +52.
c.V0 = c.A0 << 1;
c.V0 += c.A0;
c.V0 = c.V0 << 2;
c.V0 += c.A0;
c.V0 = c.V0 << 2;
c.V1 = 2148007936u;
c.V1 += 28652;
c.S0 = c.V0 + c.V1;
c.V0 = mem.ReadU32((uint)(c.S2 + 52));
c.V1 = 8388608u;
mem.WriteU32((uint)(c.S2 + 100), c.A0);
mem.WriteU32((uint)(c.S2 + 124), c.S0);
c.V0 |= c.V1;
mem.WriteU32((uint)(c.S2 + 52), c.V0);
c.V0 = 2147745792u;
// A second global function pointer is called with the entry address. Its result, kept in T1, is
// later passed to SetDrawEnv, and a result of 0 sends the entity to L_Destroy.
c.V0 = mem.ReadU32((uint)(c.V0 - 14340));
c.A0 = c.S0;
c.RA = 2149335792u;
Dispatcher.Call(c, m, c.V0);
c.T1 = c.V0;
c.V0 = 7u;
if (c.T1 == 0) goto L_Destroy;
mem.WriteU8((uint)(c.S0 + 7), (byte)c.V0);
c.V0 = 15u;
mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
c.V0 = mem.ReadU16((uint)(c.S2 + 48));
c.A3 = c.SP + 24;
if (c.V0 != 0)
{c.V0 = 19u;
mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);}
c.V0 = 2147942400u;
c.V0 = mem.ReadU32((uint)(c.V0 - 15492));
mem.WriteU16((uint)(c.S0 + 50), 0);
// Copies 92 bytes, starting 4 bytes past the address held in the global word, into the scratch
// area at SP+24. Five 16-byte rounds end when A2 reaches base + 84, followed by a final 12 bytes.
// Step 1 repeats the same copy.
c.A2 = c.V0 + 4;
c.T0 = c.V0 + 84;
while (true)
{Interrupts.Poll(c, m);
c.V0 = mem.ReadU32(c.A2);
c.V1 = mem.ReadU32((uint)(c.A2 + 4));
c.A0 = mem.ReadU32((uint)(c.A2 + 8));
c.A1 = mem.ReadU32((uint)(c.A2 + 12));
mem.WriteU32(c.A3, c.V0);
mem.WriteU32((uint)(c.A3 + 4), c.V1);
mem.WriteU32((uint)(c.A3 + 8), c.A0);
mem.WriteU32((uint)(c.A3 + 12), c.A1);
c.A2 += 16;
if (c.A2 == c.T0) break;
c.A3 += 16;}
c.A3 += 16;
c.V0 = mem.ReadU32(c.A2);
c.V1 = mem.ReadU32((uint)(c.A2 + 4));
c.A0 = mem.ReadU32((uint)(c.A2 + 8));
mem.WriteU32(c.A3, c.V0);
mem.WriteU32((uint)(c.A3 + 4), c.V1);
mem.WriteU32((uint)(c.A3 + 8), c.A0);
// Read as the DRAWENV passed to SetDrawEnv at SP+24, these bytes set the background-clear flag to
// 1 with colour 0, 0, 0. The rectangle built at SP+16 is x 0, y 256 (384 when +48 is nonzero),
// width and height 128. It is moved unaligned to SP+24 as the clip area, and the draw offset at
// SP+32 is set to 0, 256.
c.S1 = 1u;
mem.WriteU8((uint)(c.SP + 48), (byte)c.S1);
mem.WriteU8((uint)(c.SP + 51), 0);
mem.WriteU8((uint)(c.SP + 50), 0);
mem.WriteU8((uint)(c.SP + 49), 0);
c.V0 = mem.ReadU16((uint)(c.S2 + 48));
c.S3 = 256u;
if (c.V0 != 0) c.S3 = 384u;
c.V0 = 128u;
mem.WriteU16((uint)(c.SP + 16), 0);
mem.WriteU16((uint)(c.SP + 18), (ushort)c.S3);
mem.WriteU16((uint)(c.SP + 20), (ushort)c.V0);
mem.WriteU16((uint)(c.SP + 22), (ushort)c.V0);
c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.SP + 19));
c.V0 = mem.ReadWordRight(c.V0, (uint)(c.SP + 16));
c.V1 = mem.ReadWordLeft(c.V1, (uint)(c.SP + 23));
c.V1 = mem.ReadWordRight(c.V1, (uint)(c.SP + 20));
mem.WriteWordLeft((uint)(c.SP + 27), c.V0);
mem.WriteWordRight((uint)(c.SP + 24), c.V0);
mem.WriteWordLeft((uint)(c.SP + 31), c.V1);
mem.WriteWordRight((uint)(c.SP + 28), c.V1);
c.A0 = c.T1;
c.A1 = c.SP + 24;
c.V0 = 256u;
mem.WriteU16((uint)(c.SP + 32), 0);
mem.WriteU16((uint)(c.SP + 34), (ushort)c.V0);
c.RA = 2149336044u;
SoTN_main.SetDrawEnv(c, m);
// The word at the start of each entry links to the next entry. The same function pointer is called
// on the first linked entry; a result of 0 sends the entity to L_Destroy, and otherwise that entry
// gets byte +7 = 7, +38 = 18 or 22, and +50 = 2048.
c.S0 = mem.ReadU32(c.S0);
c.V0 = 2147745792u;
c.V0 = mem.ReadU32((uint)(c.V0 - 14340));
c.A0 = c.S0;
c.RA = 2149336068u;
Dispatcher.Call(c, m, c.V0);
if (c.V0 == 0)
{c.V0 = 7u;
goto L_Destroy;}
c.V0 = 7u;
mem.WriteU8((uint)(c.S0 + 7), (byte)c.V0);
c.V0 = 18u;
mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
c.V0 = mem.ReadU16((uint)(c.S2 + 48));
c.S3 = 127u;
if (c.V0 != 0)
{c.V0 = 22u;
mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);}
c.V0 = 2048u;
mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
// The next entry, whose address is kept at +164 for step 2, is laid out as four corners around the
// entity. The x values at +8 and +32 are +2 minus 32, and those at +20 and +44 are +2 plus 32. The
// y values at +10 and +22 are +6 minus 72, and those at +34 and +46 are +6 plus 40. Together they
// give a 64 by 112 area.
c.S0 = mem.ReadU32(c.S0);
c.V0 = mem.ReadU16((uint)(c.S2 + 48));
mem.WriteU32((uint)(c.S2 + 164), c.S0);
if (c.V0 != 0) c.S3 = 255u;
// The bytes paired with those corners take 0 or 63 and a 112-wide range ending at S3. With +48
// clear, S3 is 127, so the range is 15 to 127; with +48 set, it is 143 to 255.
c.V1 = c.S3 - 112u;
c.V0 = 4u;
mem.WriteU8((uint)(c.S0 + 7), (byte)c.V0);
c.V0 = 272u;
mem.WriteU16((uint)(c.S0 + 26), (ushort)c.V0);
c.V0 = 63u;
mem.WriteU8((uint)(c.S0 + 48), (byte)c.V0);
mem.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
c.V0 = c.S3;
mem.WriteU8((uint)(c.S0 + 36), 0);
mem.WriteU8((uint)(c.S0 + 12), 0);
mem.WriteU8((uint)(c.S0 + 25), (byte)c.V1);
mem.WriteU8((uint)(c.S0 + 13), (byte)c.V1);
mem.WriteU8((uint)(c.S0 + 49), (byte)c.V0);
mem.WriteU8((uint)(c.S0 + 37), (byte)c.V0);
c.V0 = mem.ReadU16((uint)(c.S2 + 2));
c.V1 = c.V0 - 32u;
c.V0 += 32u;
mem.WriteU16((uint)(c.S0 + 32), (ushort)c.V1);
mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V1);
mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
c.V0 = mem.ReadU16((uint)(c.S2 + 6));
c.V1 = c.V0 + 40u;
c.V0 -= 72u;
mem.WriteU16((uint)(c.S0 + 46), (ushort)c.V1);
mem.WriteU16((uint)(c.S0 + 34), (ushort)c.V1);
mem.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
mem.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
c.V1 = mem.ReadU16((uint)(c.S2 + 36));
c.V0 = 2u;
mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V1);
// A third linked entry gets byte +7 = 1, 128 at +12 and +13, and 0 at +8 and at bytes +4 to +6.
// Its +10 is 128 when +48 is nonzero and 0 otherwise, +38 is 17 or 21, and +50 is 81.
c.S0 = mem.ReadU32(c.S0);
mem.WriteU8((uint)(c.S0 + 7), (byte)c.S1);
c.V1 = mem.ReadU16((uint)(c.S2 + 48));
c.V0 = 128u;
mem.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
mem.WriteU8((uint)(c.S0 + 13), (byte)c.V0);
c.V0 = 17u;
mem.WriteU16((uint)(c.S0 + 8), 0);
mem.WriteU8((uint)(c.S0 + 6), 0);
mem.WriteU8((uint)(c.S0 + 5), 0);
mem.WriteU8((uint)(c.S0 + 4), 0);
c.V1 = (uint)(0u < c.V1 ? 1 : 0);
c.S3 = c.V1 << 7;
mem.WriteU16((uint)(c.S0 + 10), (ushort)c.S3);
mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
c.V0 = mem.ReadU16((uint)(c.S2 + 48));
if (c.V0 != 0) mem.WriteU16((uint)(c.S0 + 38), 21);
c.V0 = 81u;
mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
c.S0 = mem.ReadU32(c.S0);
// Every further entry on the chain, up to the zero link, gets 8 at +50.
c.V0 = 8u;
while (c.S0 != 0)
{Interrupts.Poll(c, m);
mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
c.S0 = mem.ReadU32(c.S0);}
// The entity then takes fixed values: +36 is 16 or 20, +2 is 32, and +6 is 88 or 216 (128 or 256
// minus 40, chosen by +48). +22 comes from a table halfword, the mask 0xF7FFFFFF clears bit
// 0x08000000 of +52, and the step moves to 1.
c.V1 = mem.ReadU16((uint)(c.S2 + 48));
c.V0 = 16u;
mem.WriteU16((uint)(c.S2 + 36), (ushort)c.V0);
if (c.V1 != 0)
{c.V0 = 20u;
mem.WriteU16((uint)(c.S2 + 36), (ushort)c.V0);}
c.V0 = mem.ReadU16((uint)(c.S2 + 48));
c.S3 = 128u;
if (c.V0 != 0) c.S3 = 256u;
c.A1 = 4160684032u;
c.A1 |= 65535;
c.V0 = 32u;
mem.WriteU16((uint)(c.S2 + 2), (ushort)c.V0);
c.V0 = c.S3 - 40u;
mem.WriteU16((uint)(c.S2 + 6), (ushort)c.V0);
c.A0 = 2149056512u;
c.A0 = mem.ReadU16((uint)(c.A0 + 2302));
c.V1 = mem.ReadU16((uint)(c.S2 + 46));
c.V0 = mem.ReadU32((uint)(c.S2 + 52));
c.V1 += 1u;
c.V0 &= c.A1;
mem.WriteU16((uint)(c.S2 + 22), (ushort)c.A0);
mem.WriteU32((uint)(c.S2 + 52), c.V0);
mem.WriteU16((uint)(c.S2 + 46), (ushort)c.V1);
goto L_Done;
L_State10High:
c.V0 = 2u;
if (c.V1 == c.V0) goto L_State10Effect;
c.V0 = 3u;
if (c.V1 != c.V0) goto L_Done;
goto L_State10Wait;
L_State10Step1:
c.A3 = c.SP + 24;
c.S0 = mem.ReadU32((uint)(c.S2 + 124));
c.V0 = 7u;
mem.WriteU16((uint)(c.S2 + 86), 0);
mem.WriteU8((uint)(c.S0 + 7), (byte)c.V0);
c.V0 = 2147942400u;
c.V0 = mem.ReadU32((uint)(c.V0 - 15492));
c.T1 = mem.ReadU32((uint)(c.S0 + 16));
c.A2 = c.V0 + 4;
c.T0 = c.V0 + 84;
while (true)
{Interrupts.Poll(c, m);
c.V0 = mem.ReadU32(c.A2);
c.V1 = mem.ReadU32((uint)(c.A2 + 4));
c.A0 = mem.ReadU32((uint)(c.A2 + 8));
c.A1 = mem.ReadU32((uint)(c.A2 + 12));
mem.WriteU32(c.A3, c.V0);
mem.WriteU32((uint)(c.A3 + 4), c.V1);
mem.WriteU32((uint)(c.A3 + 8), c.A0);
mem.WriteU32((uint)(c.A3 + 12), c.A1);
c.A2 += 16;
if (c.A2 == c.T0) break;
c.A3 += 16;}
c.A3 += 16;
c.V0 = mem.ReadU32(c.A2);
c.V1 = mem.ReadU32((uint)(c.A2 + 4));
c.A0 = mem.ReadU32((uint)(c.A2 + 8));
mem.WriteU32(c.A3, c.V0);
mem.WriteU32((uint)(c.A3 + 4), c.V1);
mem.WriteU32((uint)(c.A3 + 8), c.A0);
mem.WriteU8((uint)(c.SP + 48), 0);
mem.WriteU8((uint)(c.SP + 46), 0);
c.V0 = mem.ReadU16((uint)(c.S2 + 48));
c.S3 = 256u;
if (c.V0 != 0) c.S3 = 384u;
c.V0 = 128u;
mem.WriteU16((uint)(c.SP + 16), 0);
mem.WriteU16((uint)(c.SP + 18), (ushort)c.S3);
mem.WriteU16((uint)(c.SP + 20), (ushort)c.V0);
mem.WriteU16((uint)(c.SP + 22), (ushort)c.V0);
c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.SP + 19));
c.V0 = mem.ReadWordRight(c.V0, (uint)(c.SP + 16));
c.V1 = mem.ReadWordLeft(c.V1, (uint)(c.SP + 23));
c.V1 = mem.ReadWordRight(c.V1, (uint)(c.SP + 20));
mem.WriteWordLeft((uint)(c.SP + 27), c.V0);
mem.WriteWordRight((uint)(c.SP + 24), c.V0);
mem.WriteWordLeft((uint)(c.SP + 31), c.V1);
mem.WriteWordRight((uint)(c.SP + 28), c.V1);
c.A0 = c.T1;
c.A1 = c.SP + 24;
c.V0 = 256u;
mem.WriteU16((uint)(c.SP + 32), 0);
mem.WriteU16((uint)(c.SP + 34), (ushort)c.V0);
c.RA = 2149336732u;
SoTN_main.SetDrawEnv(c, m);
c.V0 = 15u;
mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
c.V0 = mem.ReadU16((uint)(c.S2 + 48));
c.V1 = 16u;
if (c.V0 != 0)
{c.V0 = 19u;
mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);}
c.V0 = 40u;
mem.WriteU16((uint)(c.S0 + 50), 0);
mem.WriteU32((uint)(c.S2 + 156), c.V0);
c.V0 = mem.ReadU16((uint)(c.S2 + 46));
mem.WriteU16((uint)(c.S2 + 128), (ushort)c.V1);
c.V0 += 1u;
mem.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
L_State10Effect:
c.S0 = mem.ReadU32((uint)(c.S2 + 164));
c.RA = 2149336804u;
Random_rno2(c, m);
c.V1 = 2147745792u;
c.V1 = mem.ReadU32((uint)(c.V1 - 13928));
c.S3 = mem.ReadU32((uint)(c.S2 + 156));
c.V1 &= 15u;
c.S4 = c.V0 & 63u;
if (c.V1 != 0) goto L_State10Spark;
c.A0 = 1621u;
c.RA = 2149336836u;
RNO2_PlaySfxPositional(c, m);
c.A0 = 2147942400u;
c.A0 = c.A0 + 25304;
c.A1 = 2148007936u;
c.A1 = c.A1 - 4136;
c.RA = 2149336860u;
RNO2_AllocEntity(c, m);
c.S1 = c.V0;
c.A0 = 2u;
if (c.S1 == 0) goto L_State10Spark;
c.A1 = c.S1;
c.RA = 2149336880u;
RNO2_CreateEntityFromCurrentEntity(c, m);
// The spawned entity's +2 is the quad's left x plus S4, its +6 is the quad's y at +34 plus +156
// minus 48, and its +48 is 3.
c.V0 = mem.ReadU16((uint)(c.S0 + 8));
c.V0 += c.S4;
mem.WriteU16((uint)(c.S1 + 2), (ushort)c.V0);
c.V0 = mem.ReadU16((uint)(c.S0 + 34));
c.V1 = 3u;
mem.WriteU16((uint)(c.S1 + 48), (ushort)c.V1);
c.V0 += c.S3;
c.V0 -= 48u;
mem.WriteU16((uint)(c.S1 + 6), (ushort)c.V0);
L_State10Spark:
c.A0 = 2147942400 + 25304;
c.A1 = 2148007936 - 4136;
c.RA = 2149336944u;
RNO2_AllocEntity(c, m);
c.S1 = c.V0;
c.A0 = 42u;
if (c.S1 == 0) goto L_State10Timer;
c.A1 = c.S1;
c.RA = 2149336964u;
RNO2_CreateEntityFromCurrentEntity(c, m);
c.V0 = mem.ReadU16((uint)(c.S2 + 2));
c.V1 = c.S4 - 32u;
c.V0 += c.V1;
mem.WriteU16((uint)(c.S1 + 2), (ushort)c.V0);
c.V1 = mem.ReadU16((uint)(c.S2 + 6));
c.V0 = 1u;
mem.WriteU16((uint)(c.S1 + 48), (ushort)c.V0);
c.V0 = 16u;
mem.WriteU16((uint)(c.S1 + 20), (ushort)c.S5);
mem.WriteU16((uint)(c.S1 + 36), (ushort)c.V0);
c.V1 += c.S3;
c.V1 += 4u;
mem.WriteU16((uint)(c.S1 + 6), (ushort)c.V1);
c.V0 = mem.ReadU16((uint)(c.S2 + 48));
if (c.V0 != 0) mem.WriteU16((uint)(c.S1 + 36), 20);
c.V0 = 20u;
L_State10Timer:
c.V0 = mem.ReadU16((uint)(c.S2 + 128));
c.V0 -= 1u;
mem.WriteU16((uint)(c.S2 + 128), (ushort)c.V0);
c.V0 = c.V0 << 16;
c.V1 = 2u;
if (c.V0 != 0) goto L_Done;
c.V0 = mem.ReadU32((uint)(c.S2 + 156));
mem.WriteU16((uint)(c.S2 + 128), (ushort)c.V1);
c.V0 -= 2u;
mem.WriteU32((uint)(c.S2 + 156), c.V0);
c.V0 = (uint)((int)c.V0 < (int)-40 ? 1 : 0);
c.V1 = 64u;
if (c.V0 == 0) goto L_Done;
c.V0 = mem.ReadU16((uint)(c.S2 + 46));
mem.WriteU16((uint)(c.S2 + 128), (ushort)c.V1);
c.V0 += 1u;
L_StoreStep:
mem.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
goto L_Done;
L_State10Wait:
c.V0 = mem.ReadU16((uint)(c.S2 + 128));
c.V0 -= 1u;
mem.WriteU16((uint)(c.S2 + 128), (ushort)c.V0);
c.V0 = c.V0 << 16;
if (c.V0 != 0) goto L_Done;
L_Destroy:
c.A0 = c.S2;
c.RA = 2149337148u;
DestroyEntity_rno2(c, m);
goto L_Return;
L_State255:
c.A1 = (uint)(short)mem.ReadU16((uint)(c.S2 + 86));
c.A0 = 2149253120 + 7752;
c.RA = 2149337176u;
SoTN_main.FntPrint(c, m);
c.V0 = 2148073472u;
c.V0 = mem.ReadU16((uint)(c.V0 + 29848));
c.V0 &= 128u;
if (c.V0 == 0) goto L_DebugUpReleased;
// While bit 128 is held and already latched, the jump to L_Done also skips the bit-32 check for
// that frame.
c.V0 = mem.ReadU16((uint)(c.S2 + 48));
if (c.V0 != 0) goto L_Done;
c.V0 = mem.ReadU16((uint)(c.S2 + 86));
c.V1 = mem.ReadU16((uint)(c.S2 + 48));
c.V0 += 1u;
c.V1 |= 1u;
mem.WriteU16((uint)(c.S2 + 86), (ushort)c.V0);
mem.WriteU16((uint)(c.S2 + 48), (ushort)c.V1);
goto L_DebugDown;
L_DebugUpReleased:
mem.WriteU16((uint)(c.S2 + 48), 0);
L_DebugDown:
c.V0 = 2148073472u;
c.V0 = mem.ReadU16((uint)(c.V0 + 29848));
c.V0 &= 32u;
if (c.V0 == 0) goto L_DebugDownReleased;
c.V0 = mem.ReadU16((uint)(c.S2 + 46));
if (c.V0 != 0) goto L_Done;
c.V0 = mem.ReadU16((uint)(c.S2 + 86));
c.V1 = mem.ReadU16((uint)(c.S2 + 46));
c.V0 -= 1u;
c.V1 |= 1u;
mem.WriteU16((uint)(c.S2 + 86), (ushort)c.V0);
mem.WriteU16((uint)(c.S2 + 46), (ushort)c.V1);
goto L_Done;
L_DebugDownReleased:
mem.WriteU16((uint)(c.S2 + 46), 0);
L_Done:
c.V0 = mem.ReadU16((uint)(c.S2 + 86));
c.V0 -= 15u;
c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
if (c.V0 == 0) goto L_HitboxDefault;
c.V0 = 4294967278u;
mem.WriteU16((uint)(c.S2 + 16), (ushort)c.V0);
c.V0 = 17u;
mem.WriteU16((uint)(c.S2 + 18), (ushort)c.V0);
c.V0 = 22u;
mem.WriteU8((uint)(c.S2 + 70), (byte)c.V0);
goto L_HitboxHeight;
L_HitboxDefault:
c.V0 = uint.MaxValue;
mem.WriteU16((uint)(c.S2 + 16), (ushort)c.V0);
c.V0 = 1u;
mem.WriteU16((uint)(c.S2 + 18), (ushort)c.V0);
c.V0 = 19u;
mem.WriteU8((uint)(c.S2 + 70), (byte)c.V0);
c.V0 = 38u;
L_HitboxHeight:
mem.WriteU8((uint)(c.S2 + 71), (byte)c.V0);
L_Return:
c.RA = mem.ReadU32((uint)(c.SP + 168));
c.S5 = mem.ReadU32((uint)(c.SP + 164));
c.S4 = mem.ReadU32((uint)(c.SP + 160));
c.S3 = mem.ReadU32((uint)(c.SP + 156));
c.S2 = mem.ReadU32((uint)(c.SP + 152));
c.S1 = mem.ReadU32((uint)(c.SP + 148));
c.S0 = mem.ReadU32((uint)(c.SP + 144));
c.SP += 176; }
}
