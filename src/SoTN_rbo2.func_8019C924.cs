/*
 * Runs one update of the entity whose pointer arrives in A0 and stays in S2 for the whole call. It
 * prints the entity's step at +44, then takes one of two paths. If a global word has its 8 bit
 * set, it spawns a child and passes the entity to a fixed dispatched routine. Otherwise it runs a
 * state machine on the step at +44 and a sub-step at +46. Most states aim at a point near the
 * entity linked at +156, or near a global point, and write scaled cosine and sine terms into the
 * words at +8 and +12; they change state through func_801A5AD8 or func_801A5AF8, or by bumping +44
 * or +46.
 */
namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
public static partial class SoTN_rbo2 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_8019C924(CpuContext c, IMemory m) {
    var a = (PSMemory)m;
    // Opens a 40-byte frame holding S0–S4 and RA so the label L24 can restore them. S2 is saved
    // before it is overwritten with the entity pointer, which the rest of the method relies on.
    c.SP -= 40;
    a.WriteU32(c.SP + 24, c.S2);
    c.S2 = c.A0;
    a.WriteU32(c.SP + 36, c.RA);
    a.WriteU32(c.SP + 32, c.S4);
    a.WriteU32(c.SP + 28, c.S3);
    a.WriteU32(c.SP + 20, c.S1);
    a.WriteU32(c.SP + 16, c.S0);
    // FntPrint gets a fixed format pointer in A0 and the current step from +44 in A1, so the step
    // is printed on every call, before any branch.
    c.A1 = a.ReadU16(c.S2 + 44);
    c.A0 = 2149187584;
    c.A0 = c.A0 - 21244;
    c.RA = 2149173592;
    SoTN_main.FntPrint(c, m);
    c.V0 = 2149056512;
    // Only the 8 bit of this global word is tested here. A different bit of the same word (mask 4)
    // later decides the func_801A5AD8(8) call in the L52 state.
    c.V0 = a.ReadU32(c.V0 + 2908);
    c.V0 = c.V0 & 8;
    if (c.V0 == 0) goto L1;
    c.A0 = 2148007936;
    c.A0 = c.A0 - 10152;
    c.A1 = c.A0 + 6016;
    c.RA = 2149173632;
    // RBO2_AllocEntity gets a start pointer in A0 and A1 = A0 + 6016 as the other bound. It
    // returns zero in V0 when nothing is free, and then the child setup is skipped.
    RBO2_AllocEntity(c, m);
    c.S0 = c.V0;
    if (c.S0 == 0) goto L3;
    c.A0 = 2;
    c.A1 = c.S2;
    c.A2 = c.S0;
    c.RA = 2149173656;
    // The new child at S0 is built from this entity with id 2, and its halfword +48 is set to 3.
    // The call to the fixed dispatched routine runs whether or not the allocation succeeded.
    RBO2_CreateEntityFromEntity(c, m);
    c.V0 = 3;
    a.WriteU16(c.S0 + 48, (ushort)(c.V0));
    goto L4;
    L3:
    c.A0 = 2;
L4:
    c.A0 = c.S2;
    c.RA = 2149173672;
    Dispatcher.Call(c, m, 2149207704);
    goto L24;
    L1:
    c.V1 = a.ReadU16(c.S2 + 44);
    // The step is zero-extended from a halfword, so the signed compare behaves as unsigned. Any
    // step of 10 or more returns without doing anything.
    c.V0 = (uint)((int)c.V1 < 10 ? 1 : 0);
    if (c.V0 != 0) goto L5;
    c.V0 = c.V1 << 2;
    goto L24;
    L5:
    c.V0 = c.V1 << 2;
    c.At = 2149187584;
    c.At = c.At + c.V0;
    // Step × 4 indexes a table of 32-bit label addresses. The loaded word is matched against the
    // known labels; any other word is run through Dispatcher.Call and the method returns at once.
    c.V0 = a.ReadU32(c.At - 21224);
    switch (c.V0) {
    case 2149173724: goto L10;
    case 2149173780: goto L12;
    case 2149173820: goto L14;
    case 2149173884: goto L15;
    case 2149173944: goto L21;
    case 2149174172: goto L22;
    case 2149174400: goto L53;
    case 2149174524: goto L52;
    case 2149175036: goto L70;
    case 2149175504: goto L139;
    case 2149175548: goto L143;
    case 2149175568: goto L144;
    case 2149175824: goto L177;
    case 2149175884: goto L183;
    case 2149176144: goto L182;
    case 2149176228: goto L187;
    default: Dispatcher.Call(c, m, c.V0); return;
    }
    L10:
    c.A0 = 2149056512;
    c.A0 = c.A0 + 1196;
    c.RA = 2149173740;
    // Step 0 setup: after RBO2_InitializeEntity, bytes +25 and +24 get 3 and 48, halfwords +26 and
    // +28 both get 128, and +60 is cleared. Sound 1758 is then played, and control falls straight
    // into the animation code below.
    RBO2_InitializeEntity(c, m);
    c.A0 = 1758;
    c.V0 = 3;
    a.WriteU8(c.S2 + 25, (byte)(c.V0));
    c.V0 = 128;
    a.WriteU16(c.S2 + 28, (ushort)(c.V0));
    a.WriteU16(c.S2 + 26, (ushort)(c.V0));
    c.V0 = 48;
    a.WriteU16(c.S2 + 60, (ushort)(0));
    a.WriteU8(c.S2 + 24, (byte)(c.V0));
    c.RA = 2149173780;
    RBO2_PlaySfxPositional(c, m);
    L12:
    c.A0 = 2149056512;
    c.A0 = c.A0 + 1800;
    c.A1 = c.S2;
    c.RA = 2149173796;
    RBO2_AnimateEntity(c, m);
    // The step at +44 advances only when RBO2_AnimateEntity returns zero. A nonzero return skips
    // the increment but still runs the growth code at L14.
    if (c.V0 != 0) goto L14;
    c.V0 = a.ReadU16(c.S2 + 44);
    c.V0 = c.V0 + 1;
    a.WriteU16(c.S2 + 44, (ushort)(c.V0));
    L14:
    c.V0 = a.ReadU16(c.S2 + 26);
    // +26 grows by 4 per call and is compared as a signed 16-bit value against 257. Starting from
    // 128, it is 256 after 32 calls and 260 on the 33rd, which sets +60 to 1, clears byte +25 and
    // calls func_801A5AD8(3).
    c.V0 = c.V0 + 4;
    a.WriteU16(c.S2 + 26, (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
    if (c.V0 == 0) goto L17;
    c.A0 = 3;
    goto L18;
    L17:
    c.A0 = 3;
    c.V0 = 1;
    a.WriteU16(c.S2 + 60, (ushort)(c.V0));
    a.WriteU8(c.S2 + 25, (byte)(0));
    c.RA = 2149173872;
    func_801A5AD8(c, m);
    L18:
    c.V0 = a.ReadU16(c.S2 + 26);
    // Both branches copy +26 into +28, so the two halfwords stay equal through this phase.
    a.WriteU16(c.S2 + 28, (ushort)(c.V0));
    goto L24;
    L15:
    c.A0 = 2149056512;
    c.A0 = c.A0 + 1816;
    c.A1 = c.S2;
    c.RA = 2149173900;
    RBO2_AnimateEntity(c, m);
    // +156 holds a pointer to a linked entity; several states read trigger bytes from it (+136
    // here, then +137, +139, +140 and +141 in later states). Here a nonzero +136 sets +130 to 1024
    // and calls func_801A5AD8(4).
    c.S0 = a.ReadU32(c.S2 + 156);
    c.V0 = a.ReadU8(c.S0 + 136);
    if (c.V0 != 0) goto L19;
    c.V0 = 1024;
    goto L24;
    L19:
    c.V0 = 1024;
    a.WriteU16(c.S2 + 130, (ushort)(c.V0));
    c.A0 = 4;
    c.RA = 2149173936;
    func_801A5AD8(c, m);
    goto L24;
    L21:
    c.A0 = 2149056512;
    c.A0 = c.A0 + 1816;
    c.A1 = c.S2;
    c.RA = 2149173960;
    RBO2_AnimateEntity(c, m);
    c.RA = 2149173968;
    Dispatcher.Call(c, m, 2149208652);
    c.S1 = 2147942400;
    c.S1 = (uint)(short)a.ReadU16(c.S1 + 13274);
    c.S3 = 2147942400;
    c.S3 = (uint)(short)a.ReadU16(c.S3 + 13278);
    c.RA = 2149173992;
    Random_rbo2(c, m);
    // Each random value is masked to 0–63 and 32 is subtracted, so the aim point is the global
    // point at offsets 13274 (x) and 13278 (y), shifted by −32 to +31 on each axis.
    c.V0 = c.V0 & 63;
    c.V1 = c.S1 - 32;
    c.S1 = c.V1 + c.V0;
    c.RA = 2149174008;
    Random_rbo2(c, m);
    c.V1 = c.S3 - 32;
    c.V0 = c.V0 & 63;
    c.S3 = c.V1 + c.V0;
    c.A0 = (uint)(short)a.ReadU16(c.S2 + 6);
    c.A1 = (uint)(short)a.ReadU16(c.S2 + 2);
    // ratan2 takes dy in A0 and dx in A1, both measured from this entity's position halfwords +6
    // (y) and +2 (x).
    c.A0 = c.S3 - c.A0;
    c.A1 = c.S1 - c.A1;
    c.RA = 2149174040;
    SoTN_main.ratan2(c, m);
    c.A0 = 64;
    c.V0 = c.V0 << 16;
    c.A1 = (uint)(short)a.ReadU16(c.S2 + 130);
    c.A2 = (uint)((int)c.V0 >> 16);
    c.RA = 2149174060;
    // RBO2_GetNormalizedAngle gets a limit of 64 in A0, the current heading from +130 in A1 and
    // the new angle in A2. Its result becomes both the angle used below and the new heading
    // written back to +130.
    RBO2_GetNormalizedAngle(c, m);
    c.S0 = c.V0;
    c.S3 = c.S0;
    c.S0 = c.S0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 2149174084;
    SoTN_main.rcos(c, m);
    c.A0 = c.S0;
    // The cosine is multiplied by 7 (×8 − ×1) and kept as a signed 20-bit value by the <<12 / >>12
    // pair. An rcos result of 4096 stores 28672 at +8; the sine term is built the same way for
    // +12.
    c.V1 = c.V0 << 3;
    c.V1 = c.V1 - c.V0;
    c.V1 = c.V1 << 12;
    c.V1 = (uint)((int)c.V1 >> 12);
    a.WriteU32(c.S2 + 8, (uint)(c.V1));
    c.RA = 2149174112;
    SoTN_main.rsin(c, m);
    c.V1 = c.V0 << 3;
    c.V1 = c.V1 - c.V0;
    c.V1 = c.V1 << 12;
    c.S0 = a.ReadU32(c.S2 + 156);
    c.V1 = (uint)((int)c.V1 >> 12);
    a.WriteU32(c.S2 + 12, (uint)(c.V1));
    a.WriteU16(c.S2 + 130, (ushort)(c.S3));
    // A nonzero byte +137 on the linked entity moves this one on with func_801A5AD8(5).
    c.V0 = a.ReadU8(c.S0 + 137);
    if (c.V0 == 0) goto L24;
    c.A0 = 5;
    c.RA = 2149174164;
    func_801A5AD8(c, m);
    goto L24;
    L22:
    c.A0 = 2149056512;
    c.A0 = c.A0 + 1816;
    c.A1 = c.S2;
    c.RA = 2149174188;
    RBO2_AnimateEntity(c, m);
    c.RA = 2149174196;
    Dispatcher.Call(c, m, 2149208652);
    c.V0 = a.ReadU16(c.S2 + 48);
    c.S0 = a.ReadU32(c.S2 + 156);
    // Halfword +48 picks the side of the aim point: 0 aims 32 to the left of the linked entity's
    // x, and any other value 32 to the right. The y target is always the linked entity's y minus
    // 28.
    if (c.V0 != 0) goto L23;
    c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
    c.S1 = c.V0 - 32;
    goto L25;
    L23:
    c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
    c.S1 = c.V0 + 32;
    L25:
    c.V0 = (uint)(short)a.ReadU16(c.S0 + 6);
    c.V1 = (uint)(short)a.ReadU16(c.S2 + 6);
    c.S3 = c.V0 - 28;
    c.S3 = c.S3 - c.V1;
    c.V0 = (uint)(short)a.ReadU16(c.S2 + 2);
    c.A0 = c.S3;
    c.S1 = c.S1 - c.V0;
    c.A1 = c.S1;
    c.RA = 2149174272;
    SoTN_main.ratan2(c, m);
    c.S0 = c.V0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 2149174288;
    SoTN_main.rcos(c, m);
    c.A0 = c.S0;
    c.V1 = c.V0 << 3;
    c.V1 = c.V1 - c.V0;
    // Shifting left 14 and then right 12 multiplies the ×7 term by 4, so a trig result of 4096
    // becomes 114688. The <<13 variant in later states gives ×14, half of that.
    c.V1 = c.V1 << 14;
    c.V1 = (uint)((int)c.V1 >> 12);
    a.WriteU32(c.S2 + 8, (uint)(c.V1));
    c.RA = 2149174316;
    SoTN_main.rsin(c, m);
    // LO keeps the low 32 bits of dx², which is held in A1, while dy² is computed next. Their sum
    // is passed to SquareRoot0 to get the distance to the aim point.
    c.LO = (uint)((long)(int)c.S1 * (int)c.S1); c.HI = (uint)(((long)(int)c.S1 * (long)(int)c.S1) >> 32);
    c.A1 = c.LO;
    c.LO = (uint)((long)(int)c.S3 * (int)c.S3); c.HI = (uint)(((long)(int)c.S3 * (long)(int)c.S3) >> 32);
    c.V1 = c.V0 << 3;
    c.V1 = c.V1 - c.V0;
    c.V1 = c.V1 << 14;
    c.V1 = (uint)((int)c.V1 >> 12);
    a.WriteU32(c.S2 + 12, (uint)(c.V1));
    c.A0 = c.LO;
    c.A0 = c.A1 + c.A0;
    c.RA = 2149174368;
    SoTN_main.SquareRoot0(c, m);
    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
    // Once the distance is below 4, byte +138 is set to 1 and the step advances. Otherwise the
    // entity keeps homing on later calls.
    if (c.V0 != 0) goto L26;
    c.V1 = 1;
    goto L27;
    L26:
    c.V1 = 1;
    c.V0 = a.ReadU16(c.S2 + 44);
    a.WriteU8(c.S2 + 138, (byte)(c.V1));
    c.V0 = c.V0 + 1;
    a.WriteU16(c.S2 + 44, (ushort)(c.V0));
    L27:
    goto L24;
    L53:
    c.V1 = a.ReadU16(c.S2 + 46);
    // Sub-step 0 clears +60 and animates. When the linked entity's byte +139 is set, it clears
    // +138 and ends with func_801A5AF8(1). Sub-step 1 runs a second animation and calls
    // func_801A5AD8(7) when that animation returns zero; any other sub-step does nothing here.
    if (c.V1 != 0) goto L30;
    c.V0 = 1;
    c.A0 = 2149056512;
    c.A0 = c.A0 + 1816;
    c.A1 = c.S2;
    a.WriteU16(c.S2 + 60, (ushort)(0));
    c.RA = 2149174452;
    RBO2_AnimateEntity(c, m);
    c.S0 = a.ReadU32(c.S2 + 156);
    c.V0 = a.ReadU8(c.S0 + 139);
    if (c.V0 == 0) goto L24;
    a.WriteU8(c.S2 + 138, (byte)(0));
    goto L134;
    L30:
    c.V0 = 1;
    if (c.V1 != c.V0) goto L24;
    c.A0 = 2149056512;
    c.A0 = c.A0 + 1836;
    c.A1 = c.S2;
    c.RA = 2149174500;
    RBO2_AnimateEntity(c, m);
    if (c.V0 != 0) goto L24;
    c.A0 = 7;
    c.RA = 2149174516;
    func_801A5AD8(c, m);
    goto L24;
    L52:
    c.V1 = a.ReadU16(c.S2 + 46);
    c.V0 = 1;
    // Sub-steps in this state: 0 spawns a helper entity, 1 loads a counter of 96 into +128, and 2
    // counts that down. Every sub-step, including ones above 2, then runs the shared homing code
    // at L59.
    if (c.V1 != c.V0) goto L31;
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    goto L55;
    L31:
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    if (c.V0 != 0) goto L32;
    c.V0 = 2;
    if (c.V1 != c.V0) goto L59;
    goto L58;
    L32:
    if (c.V1 != 0) goto L59;
    c.A0 = 2148007936;
    c.A0 = c.A0 - 19176;
    c.A1 = c.A0 + 1504;
    c.RA = 2149174600;
    RBO2_AllocEntity(c, m);
    c.S0 = c.V0;
    if (c.S0 != 0) goto L33;
    // If the allocation fails, the spawn and the sub-step increment are both skipped, so the
    // allocation is tried again on the next call.
    c.A0 = 25;
    goto L59;
    L33:
    c.A0 = 25;
    c.A1 = c.S2;
    c.A2 = c.S0;
    c.RA = 2149174624;
    RBO2_CreateEntityFromEntity(c, m);
    // The child gets id 25 and a back-pointer to this entity at +156. Its +160 points 188 bytes
    // below this entity when +48 is nonzero, or 188 bytes above when +48 is zero. It also gets a
    // copy of +48 in its +20 and this entity's +36 plus one in its +36.
    a.WriteU32(c.S0 + 156, (uint)(c.S2));
    c.V0 = a.ReadU16(c.S2 + 48);
    if (c.V0 == 0) goto L34;
    c.V0 = c.S2 - 188;
    goto L35;
    L34:
    c.V0 = c.S2 - 188;
    c.V0 = c.S2 + 188;
    L35:
    a.WriteU32(c.S0 + 160, c.V0);
    c.V0 = a.ReadU16(c.S2 + 48);
    a.WriteU16(c.S0 + 20, (ushort)(c.V0));
    c.V0 = a.ReadU16(c.S2 + 36);
    c.A0 = 1766;
    c.V0 = c.V0 + 1;
    a.WriteU16(c.S0 + 36, (ushort)(c.V0));
    // Byte +140 is cleared before sound 1766 plays and the sub-step moves from 0 to 1.
    a.WriteU8(c.S2 + 140, (byte)(0));
    c.RA = 2149174688;
    RBO2_PlaySfxPositional(c, m);
    c.V0 = a.ReadU16(c.S2 + 46);
    c.V0 = c.V0 + 1;
    goto L56;
    L55:
    c.V0 = a.ReadU16(c.S2 + 46);
    c.V1 = 96;
    a.WriteU16(c.S2 + 128, (ushort)(c.V1));
    c.V0 = c.V0 + 1;
    L56:
    a.WriteU16(c.S2 + 46, (ushort)(c.V0));
    goto L59;
    L58:
    c.V0 = a.ReadU16(c.S2 + 128);
    c.V0 = c.V0 - 1;
    // The halfword at +128 is decremented and tested on its low 16 bits. From 96, the sub-step is
    // reset to 0 on the 96th call of sub-step 2.
    a.WriteU16(c.S2 + 128, (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    if (c.V0 != 0) goto L59;
    a.WriteU16(c.S2 + 46, (ushort)(0));
    L59:
    c.V0 = 2147745792;
    c.V0 = a.ReadU32(c.V0 - 13928);
    // Bit 0 of this global word makes +86 alternate between 57 and 0 from call to call as the word
    // changes.
    c.V0 = c.V0 & 1;
    if (c.V0 != 0) goto L61;
    c.V0 = 57;
    a.WriteU16(c.S2 + 86, (ushort)(0));
    goto L60;
    L61:
    c.V0 = 57;
    a.WriteU16(c.S2 + 86, (ushort)(c.V0));
    L60:
    c.RA = 2149174800;
    Dispatcher.Call(c, m, 2149208652);
    c.S0 = a.ReadU32(c.S2 + 156);
    c.V0 = (uint)(short)a.ReadU16(c.S0 + 6);
    c.V1 = a.ReadU16(c.S2 + 48);
    if (c.V1 == 0) goto L66;
    c.S3 = c.V0 - 28;
    c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
    // This state aims 80 to the side of the linked entity rather than 32, and uses the ×14 scale.
    c.S1 = c.V0 + 80;
    goto L67;
    L66:
    c.S3 = c.V0 - 28;
    c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
    c.S1 = c.V0 - 80;
    L67:
    c.V0 = (uint)(short)a.ReadU16(c.S2 + 2);
    c.V1 = (uint)(short)a.ReadU16(c.S2 + 6);
    c.S1 = c.S1 - c.V0;
    c.S3 = c.S3 - c.V1;
    c.A0 = c.S3;
    c.A1 = c.S1;
    c.RA = 2149174880;
    SoTN_main.ratan2(c, m);
    c.S0 = c.V0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 2149174896;
    SoTN_main.rcos(c, m);
    c.A0 = c.S0;
    c.V1 = c.V0 << 3;
    c.V1 = c.V1 - c.V0;
    c.V1 = c.V1 << 13;
    c.V1 = (uint)((int)c.V1 >> 12);
    a.WriteU32(c.S2 + 8, (uint)(c.V1));
    c.RA = 2149174924;
    SoTN_main.rsin(c, m);
    c.LO = (uint)((long)(int)c.S1 * (int)c.S1); c.HI = (uint)(((long)(int)c.S1 * (long)(int)c.S1) >> 32);
    c.A1 = c.LO;
    c.LO = (uint)((long)(int)c.S3 * (int)c.S3); c.HI = (uint)(((long)(int)c.S3 * (long)(int)c.S3) >> 32);
    c.V1 = c.V0 << 3;
    c.V1 = c.V1 - c.V0;
    c.V1 = c.V1 << 13;
    c.V1 = (uint)((int)c.V1 >> 12);
    a.WriteU32(c.S2 + 12, (uint)(c.V1));
    c.A0 = c.LO;
    c.A0 = c.A1 + c.A0;
    c.RA = 2149174976;
    SoTN_main.SquareRoot0(c, m);
    c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
    // When the distance is under 3, both words +8 and +12 are zeroed, so the entity stops instead
    // of jittering around the aim point.
    if (c.V0 == 0) goto L68;
    a.WriteU32(c.S2 + 8, (uint)(0));
    a.WriteU32(c.S2 + 12, (uint)(0));
    L68:
    c.V0 = 2149056512;
    c.V0 = a.ReadU32(c.V0 + 2908);
    c.V0 = c.V0 & 4;
    // Mask 4 of the same global word tested at the start leads to func_801A5AD8(8).
    if (c.V0 == 0) goto L24;
    c.A0 = 8;
    c.RA = 2149175028;
    func_801A5AD8(c, m);
    goto L24;
    L70:
    c.V1 = a.ReadU16(c.S2 + 46);
    c.V0 = 1;
    if (c.V1 != c.V0) goto L71;
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    goto L129;
    L71:
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    if (c.V0 != 0) goto L72;
    c.V0 = 2;
    if (c.V1 != c.V0) goto L24;
    goto L135;
    L72:
    if (c.V1 != 0) goto L24;
    c.A0 = 2149056512;
    c.A0 = c.A0 + 1860;
    c.A1 = c.S2;
    c.RA = 2149175112;
    RBO2_AnimateEntity(c, m);
    // S4 keeps the result of RBO2_AnimateEntity. The hand-off at the end needs both a distance
    // under 4 and a zero result from the animation.
    c.S4 = c.V0;
    c.RA = 2149175120;
    Dispatcher.Call(c, m, 2149208652);
    c.V0 = a.ReadU16(c.S2 + 48);
    c.S0 = a.ReadU32(c.S2 + 156);
    if (c.V0 != 0) goto L74;
    c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
    c.S1 = c.V0 - 32;
    goto L75;
    L74:
    c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
    c.S1 = c.V0 + 32;
    L75:
    c.V0 = (uint)(short)a.ReadU16(c.S0 + 6);
    c.V1 = (uint)(short)a.ReadU16(c.S2 + 6);
    c.S3 = c.V0 - 28;
    c.S3 = c.S3 - c.V1;
    c.V0 = (uint)(short)a.ReadU16(c.S2 + 2);
    c.A0 = c.S3;
    c.S1 = c.S1 - c.V0;
    c.A1 = c.S1;
    c.RA = 2149175196;
    SoTN_main.ratan2(c, m);
    c.S0 = c.V0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 2149175212;
    SoTN_main.rcos(c, m);
    c.A0 = c.S0;
    c.V1 = c.V0 << 3;
    c.V1 = c.V1 - c.V0;
    c.V1 = c.V1 << 14;
    c.V1 = (uint)((int)c.V1 >> 12);
    a.WriteU32(c.S2 + 8, (uint)(c.V1));
    c.RA = 2149175240;
    SoTN_main.rsin(c, m);
    c.LO = (uint)((long)(int)c.S1 * (int)c.S1); c.HI = (uint)(((long)(int)c.S1 * (long)(int)c.S1) >> 32);
    c.A1 = c.LO;
    c.LO = (uint)((long)(int)c.S3 * (int)c.S3); c.HI = (uint)(((long)(int)c.S3 * (long)(int)c.S3) >> 32);
    c.V1 = c.V0 << 3;
    c.V1 = c.V1 - c.V0;
    c.V1 = c.V1 << 14;
    c.V1 = (uint)((int)c.V1 >> 12);
    a.WriteU32(c.S2 + 12, (uint)(c.V1));
    c.A0 = c.LO;
    c.A0 = c.A1 + c.A0;
    c.RA = 2149175292;
    SoTN_main.SquareRoot0(c, m);
    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
    if (c.V0 == 0) goto L24;
    if (c.S4 == 0) goto L76;
    c.V0 = 1;
    goto L24;
    L76:
    c.V0 = 1;
    a.WriteU8(c.S2 + 138, (byte)(c.V0));
    L134:
    c.A0 = 1;
    c.RA = 2149175324;
    func_801A5AF8(c, m);
    goto L24;
    L129:
    c.A0 = 2149056512;
    c.A0 = c.A0 + 1816;
    c.A1 = c.S2;
    c.RA = 2149175348;
    RBO2_AnimateEntity(c, m);
    c.S0 = a.ReadU32(c.S2 + 156);
    c.V0 = a.ReadU8(c.S0 + 140);
    // A nonzero byte +140 on the linked entity copies +48 into +20 before func_801A5AF8(2).
    if (c.V0 != 0) goto L130;
    c.A0 = 2;
    goto L24;
    L130:
    c.A0 = 2;
    c.V0 = a.ReadU16(c.S2 + 48);
    a.WriteU16(c.S2 + 20, (ushort)(c.V0));
    c.RA = 2149175384;
    func_801A5AF8(c, m);
    goto L24;
    L135:
    c.A0 = 2149056512;
    c.A0 = c.A0 + 1884;
    c.A1 = c.S2;
    c.RA = 2149175408;
    RBO2_AnimateEntity(c, m);
    // Nothing changes until the animation returns zero. Then +64, +66, +70 and +71 are copied from
    // fields of the structure reached through a global pointer, +60 is set to 1, bytes +24 and +25
    // become 0 and 4, and func_801A5AD8(9) is called.
    if (c.V0 == 0) goto L136;
    c.A0 = 9;
    goto L24;
    L136:
    c.A0 = 9;
    c.V1 = 2147745792;
    c.V1 = a.ReadU32(c.V1 - 14328);
    c.V0 = a.ReadU16(c.V1 + 14408);
    a.WriteU16(c.S2 + 66, (ushort)(c.V0));
    c.V0 = a.ReadU16(c.V1 + 14406);
    a.WriteU16(c.S2 + 64, (ushort)(c.V0));
    c.V0 = a.ReadU8(c.V1 + 14434);
    a.WriteU8(c.S2 + 70, (byte)(c.V0));
    c.V1 = a.ReadU8(c.V1 + 14435);
    c.V0 = 1;
    a.WriteU16(c.S2 + 60, (ushort)(c.V0));
    c.V0 = 4;
    a.WriteU8(c.S2 + 24, (byte)(0));
    a.WriteU8(c.S2 + 25, (byte)(c.V0));
    a.WriteU8(c.S2 + 71, (byte)(c.V1));
    c.RA = 2149175496;
    func_801A5AD8(c, m);
    goto L24;
    L139:
    c.V1 = a.ReadU16(c.S2 + 46);
    // The sub-step is compared unsigned and must be below 6 to index a second table of label
    // addresses. The labels it can reach are also entries in the step table above.
    c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
    if (c.V0 != 0) goto L141;
    c.V0 = c.V1 << 2;
    goto L24;
    L141:
    c.V0 = c.V1 << 2;
    c.At = 2149187584;
    c.At = c.At + c.V0;
    c.V0 = a.ReadU32(c.At - 21184);
    switch (c.V0) {
    case 2149175548: goto L143;
    case 2149175568: goto L144;
    case 2149175824: goto L177;
    case 2149175884: goto L183;
    case 2149176144: goto L182;
    case 2149176228: goto L187;
    default: Dispatcher.Call(c, m, c.V0); return;
    }
    L143:
    c.V0 = a.ReadU16(c.S2 + 46);
    c.V1 = 1;
    // Byte +138 is set and the sub-step advances once, then control falls into the per-call homing
    // code at L144.
    a.WriteU8(c.S2 + 138, (byte)(c.V1));
    c.V0 = c.V0 + 1;
    a.WriteU16(c.S2 + 46, (ushort)(c.V0));
    L144:
    c.RA = 2149175576;
    Dispatcher.Call(c, m, 2149208652);
    // RBO2_ApproachTarget gets the address of +30, a target of 0 and a step of 64, so it moves +30
    // toward zero in place.
    c.A0 = c.S2 + 30;
    c.A1 = 0;
    c.A2 = 64;
    c.RA = 2149175592;
    RBO2_ApproachTarget(c, m);
    c.S0 = a.ReadU32(c.S2 + 156);
    c.V0 = (uint)(short)a.ReadU16(c.S0 + 6);
    c.V1 = a.ReadU16(c.S2 + 48);
    if (c.V1 == 0) goto L147;
    c.S3 = c.V0 - 16;
    goto L148;
    L147:
    c.S3 = c.V0 - 16;
    c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
    c.S1 = c.V0 - 32;
    goto L149;
    L148:
    c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
    c.S1 = c.V0 + 32;
    L149:
    c.V0 = (uint)(short)a.ReadU16(c.S2 + 2);
    c.V1 = (uint)(short)a.ReadU16(c.S2 + 6);
    c.S1 = c.S1 - c.V0;
    c.S3 = c.S3 - c.V1;
    c.A0 = c.S3;
    c.A1 = c.S1;
    c.RA = 2149175672;
    SoTN_main.ratan2(c, m);
    c.S0 = c.V0 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 2149175688;
    SoTN_main.rcos(c, m);
    c.A0 = c.S0;
    c.V1 = c.V0 << 3;
    c.V1 = c.V1 - c.V0;
    c.V1 = c.V1 << 13;
    c.V1 = (uint)((int)c.V1 >> 12);
    a.WriteU32(c.S2 + 8, (uint)(c.V1));
    c.RA = 2149175716;
    SoTN_main.rsin(c, m);
    c.LO = (uint)((long)(int)c.S1 * (int)c.S1); c.HI = (uint)(((long)(int)c.S1 * (long)(int)c.S1) >> 32);
    c.A1 = c.LO;
    c.LO = (uint)((long)(int)c.S3 * (int)c.S3); c.HI = (uint)(((long)(int)c.S3 * (long)(int)c.S3) >> 32);
    c.V1 = c.V0 << 3;
    c.V1 = c.V1 - c.V0;
    c.V1 = c.V1 << 13;
    c.V1 = (uint)((int)c.V1 >> 12);
    a.WriteU32(c.S2 + 12, (uint)(c.V1));
    c.A0 = c.LO;
    c.A0 = c.A1 + c.A0;
    c.RA = 2149175768;
    SoTN_main.SquareRoot0(c, m);
    c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
    if (c.V0 == 0) goto L150;
    a.WriteU32(c.S2 + 8, (uint)(0));
    a.WriteU32(c.S2 + 12, (uint)(0));
    L150:
    c.S0 = a.ReadU32(c.S2 + 156);
    c.V0 = a.ReadU8(c.S0 + 141);
    // A nonzero byte +141 on the linked entity clears +138. Control then reaches L185 with V0
    // already holding the sub-step, so the sub-step is advanced.
    if (c.V0 == 0) goto L24;
    c.V0 = a.ReadU16(c.S2 + 46);
    a.WriteU8(c.S2 + 138, (byte)(0));
    goto L185;
    L177:
    c.V1 = 2147942400;
    c.V1 = (uint)(short)a.ReadU16(c.V1 + 13274);
    c.V0 = 2147942400;
    c.V0 = (uint)(short)a.ReadU16(c.V0 + 13278);
    c.A0 = (uint)(short)a.ReadU16(c.S2 + 6);
    c.A1 = (uint)(short)a.ReadU16(c.S2 + 2);
    c.A0 = c.V0 - c.A0;
    c.A1 = c.V1 - c.A1;
    c.RA = 2149175860;
    SoTN_main.ratan2(c, m);
    // The heading at +130 points at the global point with no random offset, and the word +132
    // starts at 393216. The code then falls through into the per-call loop at L183.
    a.WriteU16(c.S2 + 130, (ushort)(c.V0));
    c.V0 = a.ReadU16(c.S2 + 46);
    c.V1 = 393216;
    a.WriteU32(c.S2 + 132, (uint)(c.V1));
    c.V0 = c.V0 + 1;
    a.WriteU16(c.S2 + 46, (ushort)(c.V0));
    L183:
    c.RA = 2149175892;
    Dispatcher.Call(c, m, 2149208652);
    c.V0 = a.ReadU16(c.S2 + 30);
    c.V0 = c.V0 - 256;
    a.WriteU16(c.S2 + 30, (ushort)(c.V0));
    // Each call lowers +30 by 256, and 3840 masks bits 8–11. Those four bits cycle through all 16
    // values, so sound 2042 plays once every 16 calls.
    c.V0 = c.V0 & 3840;
    if (c.V0 != 0) goto L178;
    c.A0 = 2042;
    c.RA = 2149175928;
    RBO2_PlaySfxPositional(c, m);
    L178:
    c.S0 = (uint)(short)a.ReadU16(c.S2 + 130);
    c.A0 = c.S0;
    c.RA = 2149175940;
    SoTN_main.rcos(c, m);
    c.V1 = a.ReadU32(c.S2 + 132);
    c.LO = (uint)((long)(int)c.V0 * (int)c.V1); c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
    c.A0 = c.S0;
    c.V0 = c.LO;
    // Both products use the value at +132 before it decays. With 393216 and an rcos result of
    // 4096, the word at +8 becomes 393216.
    c.V0 = (uint)((int)c.V0 >> 12);
    a.WriteU32(c.S2 + 8, (uint)(c.V0));
    c.RA = 2149175972;
    SoTN_main.rsin(c, m);
    c.V1 = a.ReadU32(c.S2 + 132);
    c.LO = (uint)((long)(int)c.V0 * (int)c.V1); c.HI = (uint)(((long)(int)c.V0 * (long)(int)c.V1) >> 32);
    c.V1 = a.ReadU32(c.S2 + 132);
    c.V0 = (uint)((int)c.V1 >> 4);
    // The value at +132 loses a sixteenth of itself per call (393216 becomes 368640). It drops
    // below 16384 after about 50 calls, which sets +128 to 32 and advances the sub-step.
    c.V1 = c.V1 - c.V0;
    a.WriteU32(c.S2 + 132, (uint)(c.V1));
    c.V1 = (uint)((int)c.V1 < 16384 ? 1 : 0);
    c.V0 = c.LO;
    c.V0 = (uint)((int)c.V0 >> 12);
    if (c.V1 != 0) goto L179;
    a.WriteU32(c.S2 + 12, (uint)(c.V0));
    goto L180;
    L179:
    a.WriteU32(c.S2 + 12, (uint)(c.V0));
    c.V0 = a.ReadU16(c.S2 + 46);
    c.V1 = 32;
    a.WriteU16(c.S2 + 128, (ushort)(c.V1));
    c.V0 = c.V0 + 1;
    a.WriteU16(c.S2 + 46, (ushort)(c.V0));
    L180:
    c.V0 = 2147745792;
    c.V0 = a.ReadU32(c.V0 - 13928);
    c.V0 = c.V0 & 3;
    // A helper with id 26 is spawned only when the low two bits of the global word are zero. It
    // copies +86 into its +48, and copies +20 and +30 into the same offsets.
    if (c.V0 != 0) goto L24;
    c.A0 = 2148007936;
    c.A0 = c.A0 - 13160;
    c.A1 = c.A0 + 9024;
    c.RA = 2149176084;
    RBO2_AllocEntity(c, m);
    c.S0 = c.V0;
    if (c.S0 != 0) goto L181;
    c.A0 = 26;
    goto L24;
    L181:
    c.A0 = 26;
    c.A1 = c.S2;
    c.A2 = c.S0;
    c.RA = 2149176108;
    RBO2_CreateEntityFromEntity(c, m);
    c.V0 = a.ReadU16(c.S2 + 86);
    a.WriteU16(c.S0 + 48, (ushort)(c.V0));
    c.V0 = a.ReadU16(c.S2 + 20);
    a.WriteU16(c.S0 + 20, (ushort)(c.V0));
    c.V0 = a.ReadU16(c.S2 + 30);
    a.WriteU16(c.S0 + 30, (ushort)(c.V0));
    goto L24;
    L182:
    c.V0 = a.ReadU16(c.S2 + 30);
    // Here +30 drops by 512 and is stored masked to 12 bits. Bits 8–11 return to zero every 8
    // calls, which plays sound 2042.
    c.V0 = c.V0 - 512;
    c.V1 = c.V0 & 4095;
    c.V0 = c.V0 & 3840;
    if (c.V0 == 0) goto L175;
    a.WriteU16(c.S2 + 30, (ushort)(c.V1));
    goto L184;
    L175:
    a.WriteU16(c.S2 + 30, (ushort)(c.V1));
    c.A0 = 2042;
    c.RA = 2149176180;
    RBO2_PlaySfxPositional(c, m);
    L184:
    c.V0 = a.ReadU16(c.S2 + 128);
    c.V0 = c.V0 - 1;
    a.WriteU16(c.S2 + 128, (ushort)(c.V0));
    c.V0 = c.V0 << 16;
    // The halfword at +128, set to 32 earlier, is counted down. When it reaches zero the sub-step
    // advances through L185.
    if (c.V0 != 0) goto L24;
    c.V0 = a.ReadU16(c.S2 + 46);
    L185:
    c.V0 = c.V0 + 1;
    a.WriteU16(c.S2 + 46, (ushort)(c.V0));
    goto L24;
    L187:
    c.RA = 2149176236;
    Dispatcher.Call(c, m, 2149208652);
    c.A0 = c.S2 + 30;
    c.A1 = 0;
    c.A2 = 64;
    c.RA = 2149176252;
    RBO2_ApproachTarget(c, m);
    c.S0 = a.ReadU32(c.S2 + 156);
    c.V0 = (uint)(short)a.ReadU16(c.S0 + 6);
    c.V1 = a.ReadU16(c.S2 + 48);
    if (c.V1 == 0) goto L188;
    c.S3 = c.V0 - 16;
    c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
    c.S1 = c.V0 + 32;
    goto L189;
    L188:
    c.S3 = c.V0 - 16;
    c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
    c.S1 = c.V0 - 32;
    L189:
    c.V0 = (uint)(short)a.ReadU16(c.S2 + 2);
    c.V1 = (uint)(short)a.ReadU16(c.S2 + 6);
    c.S1 = c.S1 - c.V0;
    c.S3 = c.S3 - c.V1;
    c.A0 = c.S3;
    c.A1 = c.S1;
    c.RA = 2149176332;
    SoTN_main.ratan2(c, m);
    c.LO = (uint)((long)(int)c.S1 * (int)c.S1); c.HI = (uint)(((long)(int)c.S1 * (long)(int)c.S1) >> 32);
    c.V1 = c.LO;
    c.LO = (uint)((long)(int)c.S3 * (int)c.S3); c.HI = (uint)(((long)(int)c.S3 * (long)(int)c.S3) >> 32);
    c.S0 = c.V0;
    c.S3 = c.S0;
    c.A0 = c.LO;
    c.A0 = c.V1 + c.A0;
    c.RA = 2149176372;
    SoTN_main.SquareRoot0(c, m);
    c.S1 = c.V0;
    c.V0 = (uint)((int)c.S1 < 33 ? 1 : 0);
    // Within 32 units the raw ratan2 angle is used directly. Farther away, the heading turns from
    // +130 toward it through RBO2_GetNormalizedAngle with a limit of 96.
    if (c.V0 == 0) goto L190;
    c.A0 = 96;
    goto L191;
    L190:
    c.A0 = 96;
    c.A1 = (uint)(short)a.ReadU16(c.S2 + 130);
    c.A2 = c.S0 << 16;
    c.A2 = (uint)((int)c.A2 >> 16);
    c.RA = 2149176404;
    RBO2_GetNormalizedAngle(c, m);
    c.S3 = c.V0;
    L191:
    c.S0 = c.S3 << 16;
    c.S0 = (uint)((int)c.S0 >> 16);
    c.A0 = c.S0;
    c.RA = 2149176424;
    SoTN_main.rcos(c, m);
    c.A0 = c.S0;
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 16;
    // (v×3)<<16 >> 12 gives v×48, so a trig result of 4096 writes 196608.
    c.V1 = (uint)((int)c.V1 >> 12);
    a.WriteU32(c.S2 + 8, (uint)(c.V1));
    c.RA = 2149176452;
    SoTN_main.rsin(c, m);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 16;
    c.V1 = (uint)((int)c.V1 >> 12);
    c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
    a.WriteU32(c.S2 + 12, (uint)(c.V1));
    // The heading is stored on both branches. A distance under 8 also resets the sub-step to 0.
    if (c.V0 != 0) goto L192;
    a.WriteU16(c.S2 + 130, (ushort)(c.S3));
    goto L24;
    L192:
    a.WriteU16(c.S2 + 130, (ushort)(c.S3));
    a.WriteU16(c.S2 + 46, (ushort)(0));
    L24:
    c.RA = a.ReadU32(c.SP + 36);
    c.S4 = a.ReadU32(c.SP + 32);
    c.S3 = a.ReadU32(c.SP + 28);
    c.S2 = a.ReadU32(c.SP + 24);
    c.S1 = a.ReadU32(c.SP + 20);
    c.S0 = a.ReadU32(c.SP + 16);
    c.SP = c.SP + 40;
}
}
