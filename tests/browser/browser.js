// Opens pages of the hosted test site (tests/run.sh, port TEST_HTTP_PORT) in Debian's chromium.
const { chromium } = require('playwright-core');
const fs = require('fs');
const os = require('os');
const path = require('path');

const base = 'http://127.0.0.1:' + (process.env.TEST_HTTP_PORT || '8181') + '/';
let context;

async function start() {
    const profile = fs.mkdtempSync(path.join(os.tmpdir(), 'chromium-'));
    context = await chromium.launchPersistentContext(profile, {
        executablePath: '/usr/bin/chromium',
        headless: true,
        args: ['--no-sandbox', '--disable-gpu', '--disable-quic', '--no-first-run', '--disable-background-networking',
            '--disable-component-update', '--disable-sync']
    });
}

async function stop() {
    await context.close();
}

// Opens a page and waits until the client objects with the given ids exist; page.alerts collects
// any alert that the page shows.
async function open(file, ids) {
    const page = await context.newPage();
    page.alerts = [];
    page.on('dialog', dialog => { page.alerts.push(dialog.message()); dialog.dismiss(); });
    await page.goto(base + file);
    await waitForObjects(page, ids);
    return page;
}

async function waitForObjects(page, ids) {
    await page.waitForFunction(list => list.every(id => window[id] && typeof window[id].destruct == 'function'), ids);
}

async function className(page, selector) {
    return page.$eval(selector, element => element.className);
}

module.exports = { start, stop, open, waitForObjects, className };
