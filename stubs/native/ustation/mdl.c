/* Stand-in for MicroStation's native MDL functions that the add-ins declare (USTATION.DLL, stdmdlbltin.dll).
   Each function forwards to a callback that the host stand-in (ustation.exe, stubs/MicroStation/MdlBridge.cs)
   registers at start with ustation_register; the work is done there, in C#, on the host's state. Without a
   registered callback a function reports an error. Element descriptors and model references are handles of the
   host (64-bit numbers). */
#include <stdint.h>
#include <stddef.h>

typedef struct { double x, y, z; } Point3d;
typedef struct { Point3d row[3]; } Matrix3d;
typedef int64_t Handle;

enum { SET_FUNCTION, GET_CURR_MDL_DESC, NEW_DESIGN_FILE, CELL_DELETE, INTERSECT, PARTIAL_DELETE, DESCR_ADD,
       DISTANCE_AT_POINT, POINT_AT_DISTANCE, MIN_DIST, LINESTYLE_DESCR, GET_TRANSPARENCY, SET_TRANSPARENCY,
       SET_PRIORITY, GET_PRIORITY, CALLBACKS };
static void *callbacks[CALLBACKS];

void ustation_register(int index, void *callback)
{
    if (index >= 0 && index < CALLBACKS) callbacks[index] = callback;
}

#define FORWARD(index, type, fail, ...) \
    return callbacks[index] ? ((type)callbacks[index])(__VA_ARGS__) : (fail)

void *mdlSystem_setFunction(int functionType, void *function)
{
    FORWARD(SET_FUNCTION, void *(*)(int, void *), NULL, functionType, function);
}

void *mdlSystem_getCurrMdlDesc(void)
{
    FORWARD(GET_CURR_MDL_DESC, void *(*)(void), NULL);
}

int mdlSystem_newDesignFileAndModel(const char *designFile, const uint16_t *modelName)
{
    FORWARD(NEW_DESIGN_FILE, int (*)(const char *, const uint16_t *), 1, designFile, modelName);
}

int mdlCell_deleteInLibrary(const uint16_t *cellName)
{
    FORWARD(CELL_DELETE, int (*)(const uint16_t *), 1, cellName);
}

int mdlIntersect_allBetweenElms(Point3d *isPnt1, Point3d *isPnt2, int64_t isPntSize, Handle edP1, Handle edP2,
                                Matrix3d rotMatrix, double tolerance)
{
    FORWARD(INTERSECT, int (*)(Point3d *, Point3d *, int64_t, Handle, Handle, Matrix3d *, double), 0,
            isPnt1, isPnt2, isPntSize, edP1, edP2, &rotMatrix, tolerance);
}

int mdlElmdscr_partialDelete(Handle *outEdP1, Handle *outEdP2, Handle inEdP, Point3d *p1, Point3d *p2, Point3d *p3, int view)
{
    FORWARD(PARTIAL_DELETE, int (*)(Handle *, Handle *, Handle, Point3d *, Point3d *, Point3d *, int), 1,
            outEdP1, outEdP2, inEdP, p1, p2, p3, view);
}

Handle mdlElmdscr_add(Handle edP)
{
    FORWARD(DESCR_ADD, Handle (*)(Handle), 0, edP);
}

int mdlElmdscr_distanceAtPoint(double *distance, Point3d *position, Point3d *tangent, Handle edP, Point3d *inputPoint,
                               double inputTolerance)
{
    FORWARD(DISTANCE_AT_POINT, int (*)(double *, Point3d *, Point3d *, Handle, Point3d *, double), 1,
            distance, position, tangent, edP, inputPoint, inputTolerance);
}

int mdlElmdscr_pointAtDistance(Point3d *position, Point3d *tangent, double inputDistance, Handle edP, double inputTolerance)
{
    FORWARD(POINT_AT_DISTANCE, int (*)(Point3d *, Point3d *, double, Handle, double), 1,
            position, tangent, inputDistance, edP, inputTolerance);
}

int mdlMinDist_betweenElms(Point3d *point1, Point3d *point2, double *distance, Handle edP1, Handle edP2,
                           Point3d *closestPoint, double inputTolerance)
{
    FORWARD(MIN_DIST, int (*)(Point3d *, Point3d *, double *, Handle, Handle, Point3d *, double), 0,
            point1, point2, distance, edP1, edP2, closestPoint, inputTolerance);
}

int mdlLineStyle_getElementDescr(Handle *pOutDscr, Handle *pInDscr, Handle modelRef, int option)
{
    FORWARD(LINESTYLE_DESCR, int (*)(Handle *, Handle *, Handle, int), 1, pOutDscr, pInDscr, modelRef, option);
}

int mdlLevel_getTransparency(double *transparencyOut, Handle modelRefIn, int levelIdIn)
{
    FORWARD(GET_TRANSPARENCY, int (*)(double *, Handle, int), 1, transparencyOut, modelRefIn, levelIdIn);
}

int mdlLevel_setTransparency(Handle modelRefIn, int levelIdIn, double transparencyIn)
{
    FORWARD(SET_TRANSPARENCY, int (*)(Handle, int, double), 1, modelRefIn, levelIdIn, transparencyIn);
}

int mdlLevel_setDisplayPriority(Handle modelRefIn, int levelIdIn, int priorityIn)
{
    FORWARD(SET_PRIORITY, int (*)(Handle, int, int), 1, modelRefIn, levelIdIn, priorityIn);
}

int mdlLevel_getDisplayPriority(int *priorityOut, Handle modelRefIn, int levelIdIn)
{
    FORWARD(GET_PRIORITY, int (*)(int *, Handle, int), 1, priorityOut, modelRefIn, levelIdIn);
}
